/*
 * Command ids within the tools menu command set, paired with Guids.ecoVsToolsMenuCmdSet to build
 * CommandIDs.
 */
using Microsoft.VisualStudio.Shell;

namespace Eco.Ide.VS2005
{
    static class PkgCmdIDs
    {
        public const uint cmdidAboutEco = 0x100;

        public const uint cmdContextLaunchEcoModeler = 0x102;

        public const uint cmdStartEcoModelerIntegration = 0x103;
        public const uint cmdidShowContextAgent = 0x104;
    };
}
