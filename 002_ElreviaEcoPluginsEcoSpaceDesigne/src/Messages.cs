/*
 * Holds plain string constants shared by the plugin: names of an external assembly, a class and
 * its methods, plus the default name, extensions, module types and suffixes that Db2EcoTool uses
 * when it adds files to a project. The private constructor keeps the class from being
 * instantiated.
 */
namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
	/// <summary>
	/// Summary description for Messages.
	/// </summary>	
    public sealed class Messages
    {
        private Messages()
        {
            // static class
        }

        public static string NAME_ASM_PATH = "BraraNia.ObjectMapper.Tools.Db2Eco.dll";
        public static string NAME_CLASS_SERVICE = "BraraNia.ObjectMapper.Tools.Db2Eco.Db2EcoService";
        public static string NAME_METHOD_REGEVLSTN = "RegisterEventListener";
        public static string NAME_METHOD_SERVICE = "Db2Eco";
        public static string NAME_METHOD_GETXML = "GetXml";
        public static string NAME_METHOD_GETCS = "GetSrc";
        public static string DEFAULT_NAME = "ECO";

        public static string EXT_XML = ".xml";
        public static string EXT_CS = ".cs";
        public static string EXT_DELPHI = ".pas";
        public static string TYPE_XML = "Text";
        public static string TYPE_SRC = "Unit";
        /// <summary>
        /// A suffix goes between the base name and the extension.
        /// </summary>
        public static string SUFFIX_SRC = "CoreClasses";
        public static string SUFFIX_XML = "Mapping";
    }
}
