// Stand-in for the IDE host's main window: lists the loaded packages.
using System;
using System.Windows.Forms;

namespace IdeHost
{
    public class HostWindow : Form
    {
        private readonly TreeView tree = new TreeView();
        private readonly TreeNode packages = new TreeNode("Packages");

        public HostWindow()
        {
            Text = "IDE host";
            Width = 800;
            Height = 600;
            tree.Dock = DockStyle.Fill;
            tree.Nodes.Add(packages);
            Controls.Add(tree);
        }

        public void AddPackage(string name, Exception failure)
        {
            packages.Nodes.Add(failure == null ? name : name + " (failed: " + failure.Message + ")");
            packages.Expand();
        }
    }
}
