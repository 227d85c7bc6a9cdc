// Stand-in for the IDE host's main window: lists the loaded packages and what they registered
// (menu items, wizards, designers, windows); double-clicking an entry runs it.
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
            tree.NodeMouseDoubleClick += (sender, e) => (e.Node.Tag as Action)?.Invoke();
            Controls.Add(tree);
        }

        public void AddPackage(string name, Exception failure)
        {
            packages.Nodes.Add(failure == null ? name : name + " (failed: " + failure.Message + ")");
            packages.Expand();
        }

        // Adds what a package registered under its kind ("Menu items", "Wizards", ...).
        public void AddRegistered(string kind, string caption, Action run)
        {
            TreeNode group = tree.Nodes[kind] ?? tree.Nodes.Add(kind, kind);
            group.Nodes.Add(new TreeNode(caption) { Tag = run });
            group.Expand();
        }
    }
}
