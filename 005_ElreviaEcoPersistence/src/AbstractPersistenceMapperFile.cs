namespace Elrevia.Eco.Persistence
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Drawing.Design;
	using Elrevia.Eco.DataRepresentation;
	using Elrevia.Eco.Globalization;

	/// <summary>
	///     Abstract base class for implementations of persistence mappers which
	///     use a file as physical persistence storage.
	/// </summary>
	public abstract class AbstractPersistenceMapperFile : AbstractDataBlockPersistenceMapper
	{
		private string fileName = "";
		private DateTime lastWrite;

		/// <summary>
		/// Initializes an instance of AbstractPersistenceMapperFile.
		/// </summary>
		protected AbstractPersistenceMapperFile()
		{
		}

		/// <summary>The file name property.</summary>
		/// <value>The name of the file.</value>
		/// <remarks>The file used by the persistence mapper</remarks>
		[LocalizableCategory("sCategoryPersistence")]
		[LocalizableDescription("sPropertyFileName")]
		[Editor("System.Windows.Forms.Design.FileNameEditor", "System.Drawing.Design.UITypeEditor")]
		[System.ComponentModel.DefaultValue("")]
		public string FileName
		{
			get
			{
				return this.fileName;
			}

			set
			{
				this.fileName = value;
			}
		}

		/// <summary>Called before the persistence mapper is activated.</summary>
		protected override void Activating()
		{
			// The write time at activation is the baseline for Update; a missing file is recorded
			// as MinValue.
			if (File.Exists(this.FileName))
			{
				this.lastWrite = File.GetLastWriteTime(this.FileName);
			}
			else
			{
				this.lastWrite = DateTime.MinValue;
			}
		}

		/// <summary>
		/// Reads in the datablock from the underlying data representation,
		/// or returns an empty datablock if the file does not exist.
		/// </summary>
		protected override Datablock GetCache()
		{
			if (File.Exists(this.FileName))
			{
				// The time is taken together with the read, so a change seen later means someone
				// wrote after this read.
				this.lastWrite = File.GetLastWriteTime(this.FileName);
				return ReadDatablock();
			}
			else
			{
				this.lastWrite = DateTime.MinValue;
				return new Datablock();
			}
		}

		/// <summary>
		/// Returns a list of IdTranslationList for translating temporary to persistent id's.
		/// Applies the datablock changes to the underlying datasource.
		/// </summary>
		/// <param name="datablock">Datablock to update.</param>
		/// <param name="translationList">
		/// A list of translations between temporary and persistent obejct ids.
		/// </param>
		/// <exception cref="System.InvalidOperationException">
		/// If modification time is different from what was in last fetch or update operation.
		/// </exception>
		protected override void Update(Datablock datablock, out IdTranslationList translationList)
		{
			DateTime tmp = DateTime.MinValue;
			// A missing file counts as MinValue, so a file created by someone else since the last
			// access also fails the check.
			if (File.Exists(this.FileName))
			{
				tmp = File.GetLastWriteTime(this.FileName);
			}

			// Optimistic check: any write by another party since the last read or write refuses
			// the update instead of overwriting it.
			if (!tmp.Equals(this.lastWrite))
			{
				throw new InvalidOperationException(ResManager.GetString(this, "sFileWrittenSincedLastAccess"));
			}

			base.Update(datablock, out translationList);
			// The time of our own write becomes the new baseline, so it is not taken for a foreign
			// change on the next update.
			this.lastWrite = File.GetLastWriteTime(this.FileName);
		}
	}
}
