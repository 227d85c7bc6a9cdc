using Eco.Cache;
using Eco.DataRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Framework
{
	/// <summary>
	/// Collects what other spaces wrote to objects this space has loaded (reported by the
	/// persistence handler when it retrieves changes), hands them out as IChange and applies them.
	/// </summary>
	public interface IChangeHandler
	{
		void AddMemberChanged(Locator locator, IStructuralFeature feature);
		void AddObjectDeleted(Locator locator);
		void AddObjectCreated(ObjectId objectId);
		/// <summary>A link read from the store that the loaded far end contradicts; it was stored as null.</summary>
		void AddLinkConflict(Locator locator, IAssociationEnd associationEnd, Locator linked);
		/// <summary>The changes cannot be listed: every loaded object is taken as changed.</summary>
		void AddAllChanged();
		IChange[] GetChanges();
		/// <summary>Carries out the action of every change collected, then forgets them.</summary>
		void ApplyAll();
	}
}
