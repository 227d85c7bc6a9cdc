using System;
using System.Web.UI;

namespace $rootnamespace$
{
	/// <summary>The web form that shows the EcoSpace's objects.</summary>
	public partial class $safeitemname$ : Page
	{
		private readonly $FullEcoSpaceTypeName$ ecoSpace = new $FullEcoSpaceTypeName$();

		public $FullEcoSpaceTypeName$ EcoSpace
		{
			get { return ecoSpace; }
		}

		protected override void OnLoad(EventArgs e)
		{
			ecoSpace.Active = true;
			base.OnLoad(e);
		}

		protected override void OnUnload(EventArgs e)
		{
			ecoSpace.Active = false;
			base.OnUnload(e);
		}
	}
}
