// Stand-in for the IDE host program: it loads the product's add-in packages the way the host does
// (by calling each package's registration entry) and shows what they registered.
using System;
using System.Windows.Forms;

namespace IdeHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Elrevia.Studio.Interop.InteropHostApplication.HostApplication = new HostApplication();
            HostWindow window = new HostWindow();
            Packages.LoadAll(window);
            Application.Run(window);
        }
    }
}
