/*
 * Guids for the package, its ECO output pane, the tools menu command set and an editor factory,
 * each kept as a string constant and as a Guid parsed from it.
 */
using System;

namespace Eco.Ide.VS2005
{
    static class Guids
    {
        // These Guids must match the ones defined in the .vsct file
        public const string ecoVsPackagePkgString = "53BA6655-6F20-47E3-AA22-72B6AD36470E";
        public static readonly Guid ecoVsPackagePkg = new Guid(ecoVsPackagePkgString);

        public const string ecoTabString = "21F3BD56-8A61-4936-BBA2-9825E8C6FA0A";
        /// <summary>
        /// Left writable because MessageServiceImpl passes it by ref, which C# forbids for a static
        /// readonly field.
        /// </summary>
        public static Guid ecoTab = new Guid(ecoTabString);

        public const string ecoVsToolsMenuCmdSetString = "5f081c37-931e-4b96-b101-84a2fd7d4ebe";
        public static readonly Guid ecoVsToolsMenuCmdSet = new Guid(ecoVsToolsMenuCmdSetString);

        public const string EditorFactory_mmcsecoString = "DEFE5930-DB25-4124-901D-8FDC16423D42";
        public static readonly Guid EditorFactory_mmcsecoGuid = new Guid(EditorFactory_mmcsecoString);
    };
}
