using System.Windows.Forms;

namespace $rootnamespace$
{
	/// <summary>The persistence server's window: closing it stops the server.</summary>
	public partial class $safeitemname$ : Form
	{
		public $safeitemname$()
		{
			InitializeComponent();
		}
	}
}
