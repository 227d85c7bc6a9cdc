using System.Drawing;
using System.Windows.Forms;
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui
{
	/// <summary>
	/// One page of a folder wizard: a panel laid out by its engine on the wizard's background,
	/// with the folder tree the page lets the user pick from.
	/// </summary>
	public abstract class WizardControl : UserControl
	{
		protected internal FormLayoutEngine engine = new FormLayoutEngine();
		protected internal Color background = SystemColors.Control;
		protected internal Brush brush = SystemBrushes.Control;
		protected internal Image image = null;
		protected internal bool painted = false;

		public WizardControl()
		{
			this.BackColor = background;
		}

		public virtual void InitializeComponent()
		{
		}

		public virtual void banner_paint(object sender, PaintEventArgs e)
		{
		}

		public virtual Folder getSelectedFolder()
		{
			return null;
		}

		public virtual void setSelectedFolder(Folder folder)
		{
		}

		public virtual void setRootFolder(Folder folder)
		{
		}

		/// <summary>
		/// Called when the page is shown.
		/// </summary>
		public virtual void initialize()
		{
		}

		public virtual bool isSelectionEnabled()
		{
			return true;
		}

		public virtual bool canProceed()
		{
			return true;
		}

		public virtual void addTreeSelectionListener(TreeViewEventHandler listener)
		{
		}

		public virtual TreeView getTree()
		{
			return null;
		}
	}
}
