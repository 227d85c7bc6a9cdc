using System.Windows.Forms;

namespace $rootnamespace$
{
	/// <summary>A form with its own EcoSpace, active while the form is open.</summary>
	public partial class $safeitemname$ : Form
	{
		private readonly $FullEcoSpaceTypeName$ ecoSpace = new $FullEcoSpaceTypeName$();

		public $safeitemname$()
		{
			InitializeComponent();
			ecoSpace.Active = true;
		}

		public $FullEcoSpaceTypeName$ EcoSpace
		{
			get { return ecoSpace; }
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			ecoSpace.Active = false;
			base.OnFormClosed(e);
		}
	}
}
