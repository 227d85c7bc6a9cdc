/*
 * Holds the progress and error wording that Db2EcoService joins with the run name and file
 * extensions; with the default name, the XML step logs "Generating ECO XML file ECO.xml...". The
 * fields are static and not readonly, so a host can change the wording at run time.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace BraraNia.ObjectMapper.Tools.Db2Eco
{
	public class Messages
	{
		// Messages to output window
		public static string MSG_DBANALYZE = "Analyzing database ";
		public static string MSG_GENMAP = "Generating object model and object/relational mapping information";
		public static string MSG_GENXML = "Generating ECO XML file ";
		public static string MSG_GENCS = "Generating ECO C# source code file ";
		public static string MSG_GENDELPHI = "Generating ECO Delphi source code file ";
		/// <summary>
		/// Added after the name only for Delphi output, which forms a unit name such as
		/// ECOClassesUnit.
		/// </summary>
		public static string MSG_SUFFIX_DELPHI = "ClassesUnit";
		public static string MSG_EXTCS = ".cs";
		public static string MSG_EXTDELPHI = ".pas";
		public static string MSG_EXTXML = ".xml";
		public static string MSG_POINTS = "...";

		// Error messages
		public static string ERR_DBNOSUPPORT = "Database type not supported!";
		public static string ERR_PROVIDERNOSUPPORT = "Provider type not supported!";
		public static string ERR_LANGNOSUPPORT = "Target languagetype not supported!";
		/// <summary>
		/// Ends with a space because the exception message is appended directly after it.
		/// </summary>
		public static string ERR_NOCONNOPEN = "Could not open connection to database! Exception: ";
            public static string MSG_FAILED = "An exception occurred when trying to convert the database to ECO: ";
		public static string DEFAULT_NAME = "ECO";
	}
}
