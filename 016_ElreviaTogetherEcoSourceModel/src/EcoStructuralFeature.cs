using Elrevia.SCI;


namespace Elrevia.Together.EcoSourceModel 
{
	public class EcoStructuralFeature : EcoFeature {
		internal int ownedAttributeOrder;
		// The feature's index among the class's members in the generated MemberByIndex code; -1
		// when it has none.
		internal int _firstMemberIndex;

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
