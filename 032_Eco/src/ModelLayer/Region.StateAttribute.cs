using Eco.UmlRt;

namespace Eco.ModelLayer
{
	public partial class Region
	{
		/// <summary>The tagged value of a state machine or region naming the attribute that holds its current state.</summary>
		public const string StateAttributeTag = "StateAttribute";

		/// <summary>
		/// The attribute holding the current state of this region changes from oldName to newName
		/// (either may be empty); see StateMachine.StateAttributeRenamed. The owning class is the
		/// one of the state machine the region is in, however deeply nested.
		/// </summary>
		public void StateAttributeRenamed(string oldName, string newName)
		{
			SetTaggedValue(StateAttributeTag, newName == null ? "" : newName);
			MarkStateAttribute(OwningClass(), oldName, newName);
		}

		private Class OwningClass()
		{
			for (Region r = this; r != null; r = r.State == null ? null : r.State.Container)
				if (r.StateMachine != null)
					return r.StateMachine.Owner;
			return null;
		}

		internal static void MarkStateAttribute(Class owner, string oldName, string newName)
		{
			if (owner == null)
				return;
			foreach (Feature f in owner.Feature)
			{
				Attribute a = f as Attribute;
				if (a == null || string.IsNullOrEmpty(a.Name))
					continue;
				if (!string.IsNullOrEmpty(oldName) && a.Name == oldName)
					a.SetTaggedValue(EcoTaggedValues.IsStateAttribute.Tag, UmlTaggedValues.FalseString);
				if (!string.IsNullOrEmpty(newName) && a.Name == newName)
					a.SetTaggedValue(EcoTaggedValues.IsStateAttribute.Tag, UmlTaggedValues.TrueString);
			}
		}
	}
}
