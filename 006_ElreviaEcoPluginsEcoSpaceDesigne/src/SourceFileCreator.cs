using System;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
	/// <summary>
	/// Class implements the IOTAModuleCreator interface
	/// </summary>
	public class SourceFileCreator : IOTAModuleCreator
	{
		/// <summary>
		/// Empty defaults mean the shorter constructors give a creator with no name, no owner and
		/// no content.
		/// </summary>
		private string m_CreatorType = string.Empty;
		private IOTAModule m_Owner = null;
		private string m_source = "";
		private string m_Name = "";

		/// <summary>
		/// Creates a new instsance of the SourceFileCreator class
		/// </summary>
		public SourceFileCreator()
		{
		}

		/// <summary>
		/// Creates a new instsance of the SourceFileCreator class
		/// </summary>
		/// <param name="creatorType">OTA Personality Creator Type</param>
		public SourceFileCreator( string creatorType )
		{
			m_CreatorType = creatorType;
		}

		/// <summary>
		/// Creates a new instance of the SourceFileCreator class
		/// </summary>
		/// <param name="creatorType">OTA Personality Creator Type</param>
		/// <param name="owner">Project that will own the new module</param>
		/// <param name="source">Source code to use as a template for the new module</param>
		public SourceFileCreator( string name, string creatorType, IOTAModule owner, string source )
		{
			m_Name = name;
			m_CreatorType = creatorType;
			m_Owner = owner;
			m_source = source;
		}

		/// <summary>
		/// Gets the creator type to use with this creator object
		/// </summary>
		string IOTACreator.CreatorType
		{
			get
			{
				return m_CreatorType;
			}
		}

		/// <summary>
		/// Gets the filesystem of this creator
		/// </summary>
		string IOTACreator.FileSystem
		{
			get
			{
				return string.Empty;
			}	
		}

		/// <summary>
		/// Gets the owner of this creator
		/// </summary>
		IOTAModule IOTACreator.Owner
		{
			get
			{
				return m_Owner;
			}
		}

		/// <summary>
		/// Gets a value indicating if this creator exists or not
		/// </summary>
		bool IOTACreator.Existing
		{
			// False tells the IDE to make a new module instead of opening a file on disk.
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating if this module is unnamed or not
		/// </summary>
		bool IOTACreator.Unnamed
		{
			// Unnamed is true even though ImplFileName carries a path, so the file is only written
			// once the user saves it.
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the ancestor of the module created by this creator
		/// </summary>
		string IOTAModuleCreator.AncestorName
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the form name of the module created by this creator
		/// </summary>
		string IOTAModuleCreator.FormName
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the impl file name for this creator
		/// </summary>
		string IOTAModuleCreator.ImplFileName
		{
			// Holds the full path built in ReturnFiles. The IDE uses it as the module's file name.
			get
			{
				return m_Name;
			}
		}

		/// <summary>
		/// Gets the intf file name for this creator
		/// </summary>
		string IOTAModuleCreator.IntfFileName
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets a value indicates if this module is a main form or not
		/// </summary>
		bool IOTAModuleCreator.MainForm
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the form file associated with this creator
		/// </summary>
		/// <param name="formIdent">Form identifier</param>
		/// <param name="ancestorIdent">Ancessor identifier</param>
		/// <returns>Form file</returns>
		IOTAFile IOTAModuleCreator.NewFormFile( string formIdent, string ancestorIdent )
		{
			// Null is returned because these modules have no form file.
			return null;
		}

		/// <summary>
		/// Gets the implementation file associated with this creator
		/// </summary>
		/// <param name="moduleIdent">Module identifier</param>
		/// <param name="formIdent">Form identifier</param>
		/// <param name="ancestorIdent">Ancestor identifier</param>
		/// <returns>Impl file</returns>
		IOTAFile IOTAModuleCreator.NewImplSource( string moduleIdent, string formIdent, string ancestorIdent )
		{
			return new SourceFile( m_source );
		}

		/// <summary>
		/// Gets the intf file associated with this creator
		/// </summary>
		/// <param name="moduleIdent">Module identifier</param>
		/// <param name="formIdent">Form identifier</param>
		/// <param name="ancestorIdent">Ancestor identifier</param>
		/// <returns></returns>
		IOTAFile IOTAModuleCreator.NewIntfSource( string moduleIdent, string formIdent, string ancestorIdent)
		{
			// Null is returned because no interface part is produced, which matches the empty
			// IntfFileName.
			return null;
		}

		/// <summary>
		/// Gets a value indicating if we want to show the form in the new project
		/// </summary>
		bool IOTAModuleCreator.ShowForm
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating if we want to show the module file in the new project
		/// </summary>
		bool IOTAModuleCreator.ShowSource
		{
			// True makes each created file open in the editor so the user sees the output.
			get
			{
				return true;
			}
		}
	}
}
