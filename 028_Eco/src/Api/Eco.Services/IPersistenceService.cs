using Eco.ObjectRepresentation;

namespace Eco.Services
{
	/// <summary>Fetching, saving and unloading objects through the persistence mapper.</summary>
	public interface IPersistenceService
	{
		void UpdateDatabaseWithList(IObjectList list);
		void EnsureEnclosure(IObjectList list);
		void EnsureRange(IObjectList objects, int fromIndex, int toIndex);
		void EnsureRelatedObjects(IObjectList objects, string memberName);
		void Unload(IObject obj);
		void Unload(IObjectList objects);
		void Refresh(bool readNewValues);
		bool SupportsSync { get; }
		void RetrieveChanges();
		IChange[] GetChanges();
		void ApplyAllChanges();
		/// <summary>Fetches the objects the condition selects from the database.</summary>
		IObjectList GetAllWithCondition(Eco.Persistence.AbstractCondition condition);
	}

	public enum ChangeActionKind
	{
		acExternalUpdated,
		acExternalDeleted,
		acLocalObsolete
	}

	/// <summary>A change another space saved, as reported by the synchronisation.</summary>
	public interface IChange
	{
		ChangeActionKind Action { get; set; }
		bool IsDirectConflict { get; }
		IObject ChangedObject { get; }
	}
}
