/*
 * Ties a data-block mapper to one file and detects writes made to that file by others. The file's
 * last-write time is recorded when the mapper activates, when the cache is loaded and after each
 * update. EnsureCacheCurrent compares the file's current time with that record, then either drops
 * the cache or refuses to go on. Subclasses do the actual parsing in ReadDatablock.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;

using Eco.Handles;
using Eco.DataRepresentation;
using Eco.Globalization;
using Eco.Persistence.Xml;

namespace Eco.Persistence
{
	public abstract class AbstractPersistenceMapperFile : AbstractDataBlockPersistenceMapper
	{
		#region Protected parts

		/// <summary>
		/// Called by GetCache only after the file is found to exist; implementations parse FileName
		/// into a data block.
		/// </summary>
		protected abstract Datablock ReadDatablock();

		#endregion

		#region Private parts

		private string m_FileName = string.Empty;

		/// <summary>
		/// Last-write time this mapper last saw, or DateTime.MinValue when the file was absent.
		/// Both sides of the staleness check use MinValue for a missing file, so a file that never
		/// existed never counts as changed.
		/// </summary>
		private DateTime m_FileTimestamp;

		#endregion

		#region Public parts

		[Eco.Globalization.LocalizableCategory(typeof(HandlesStringRes), "sCategoryPersistence")]
		[DefaultValue("")]
		[Eco.Globalization.LocalizableDescription(typeof(XmlStringRes), "sPropertyFileName")]
		[Editor("Eco.Persistence.Xml.Design.NewXmlFileNameEditor, Eco.Persistence.Xml.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=46a833be9e90de8c", "System.Drawing.Design.UITypeEditor")]
		public string FileName
		{
			get { return m_FileName; }
			set { m_FileName = value; }
		}

		#endregion

		protected override void Activating()
		{
			if (File.Exists(this.FileName))
				m_FileTimestamp = File.GetLastWriteTime(this.FileName);
			else
				m_FileTimestamp = DateTime.MinValue;
		}

		protected override Datablock GetCache()
		{
			if (File.Exists(this.FileName))
			{
				m_FileTimestamp = File.GetLastWriteTime(this.FileName);
				return ReadDatablock();
			}
			else
			{
				m_FileTimestamp = DateTime.MinValue;
				// A missing file yields an empty block rather than an error, so the first save can
				// create the file.
				return new Datablock();
			}
		}

		protected override void EnsureCacheCurrent()
		{
			DateTime fileTimestamp = DateTime.MinValue;
			if (File.Exists(this.FileName))
				fileTimestamp = File.GetLastWriteTime(this.FileName);
			// Example: if another process saves the file after the load, or deletes it so the time
			// becomes MinValue, the values differ; a multi-user mapper then clears its cache and a
			// single-user one throws.
			if (!fileTimestamp.Equals(m_FileTimestamp))
			{
				if (MultiUser)
				{
					ClearCache();
				}
				else
				{
					throw new InvalidOperationException(XmlStringRes.sFileWrittenSinceLastAccess);
				}
			}

			EnsureCache();
		}

		protected override void Update(Datablock datablock, out IdTranslationList translationList)
		{
			base.Update (datablock, out translationList);
			// Taken after the base update, so a write made during that update is not later
			// mistaken for an outside change.
			m_FileTimestamp = File.GetLastWriteTime(this.FileName);
		}
	}
}
