using Eco.UmlRt;

namespace Eco.ModelLayer
{
	public partial class StateMachine
	{
		/// <summary>
		/// The attribute holding the current state of the machine's root region changes from
		/// oldName to newName (either may be empty): the attribute of the owning class named
		/// oldName is no longer a state attribute, the one named newName is, and the name is kept in
		/// the machine's tagged value StateAttribute.
		/// </summary>
		public void StateAttributeRenamed(string oldName, string newName)
		{
			SetTaggedValue(Eco.ModelLayer.Region.StateAttributeTag, newName == null ? "" : newName);
			Eco.ModelLayer.Region.MarkStateAttribute(Owner, oldName, newName);
		}
	}
}
