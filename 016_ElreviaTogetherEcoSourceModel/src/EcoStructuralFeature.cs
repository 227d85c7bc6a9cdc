using Elrevia.SCI;


namespace Elrevia.Together.EcoSourceModel 
{
	public class EcoStructuralFeature : EcoFeature {
		internal int ownedAttributeOrder;

		public EcoStructuralFeature(SciElement el) : base (el) { }

		/// <summary>
		/// Always true here; virtual so subclasses can report otherwise.
		/// </summary>
		public virtual bool IsSettable {
			get {
				return true;
			}
		}

	}


}
