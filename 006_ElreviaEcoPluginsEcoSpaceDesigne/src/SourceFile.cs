using System;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
	/// <summary>
	/// Class implements the IOTAFile interface holding source code
	/// </summary>
	public class SourceFile : IOTAFile
	{
		/// <summary>
		/// Starts as empty, so the default constructor gives an empty file.
		/// </summary>
		private string m_Source = "";

		/// <summary>
		/// Creates a new instance of the SourceFile class
		/// </summary>
		public SourceFile()
		{
		}

		/// <summary>
		/// Creates a new instance of the SourceFile class
		/// </summary>
		/// <param name="source">Source code</param>
		public SourceFile( string source )
		{
			m_Source = source;
		}

		/// <summary>
		/// Gets the source code of this file
		/// </summary>
		string IOTAFile.Source
		{
			get
			{
				return m_Source;
			}
		}

		/// <summary>
		/// Gets the age of the file
		/// </summary>
		DateTime IOTAFile.Age
		{
			// DateTime.MinValue is used as the age because the content exists only in memory and
			// has no timestamp.
			get
			{
				return DateTime.MinValue;
			}
		}
	}
}
