/*
 * Holds string constants shared by the designer tool. The tool builds generated file names from
 * them: for example, name shop gives shopMapping.xml as a Text module and shopCoreClasses.cs or
 * .pas as a Unit.
 */
namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
	public sealed class Messages
	{
		private Messages()
		{
		}

		public static string NAME_ASM_PATH = "BraraNia.ObjectMapper.Tools.Db2Eco.dll";
		public static string NAME_CLASS_SERVICE = "BraraNia.ObjectMapper.Tools.Db2Eco.Db2EcoService";
		public static string NAME_METHOD_REGEVLSTN = "RegisterEventListener";
		public static string NAME_METHOD_SERVICE = "Db2Eco";
		public static string NAME_METHOD_GETXML = "GetXml";
		public static string NAME_METHOD_GETCS = "GetSrc";
		/// <summary>
		/// Used as the model name when none can be read from the connection string.
		/// </summary>
		public static string DEFAULT_NAME = "ECO";
		public static string EXT_XML = ".xml";
		public static string EXT_CS = ".cs";
		public static string EXT_DELPHI = ".pas";
		public static string TYPE_XML = "Text";
		public static string TYPE_SRC = "Unit";
        public static string SUFFIX_SRC = "CoreClasses";
        public static string SUFFIX_XML = "Mapping";
        public static string DELPHI_UNIT = "ClassesUnit";
	}
}
