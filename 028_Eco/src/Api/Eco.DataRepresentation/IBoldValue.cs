using System;
using Eco.Cache;

namespace Eco.DataRepresentation
{
	/// <summary>A member value of the object space seen as data (boxed content and state).</summary>
	public interface IBoldValue
	{
		object BoxedContent { get; set; }
		Type BoxedType { get; }
		PersistenceState BoldPersistenceState { get; set; }
		void AssignContent(IBoldValue source);
	}

	/// <summary>An object of the object space seen as data.</summary>
	public interface IBoldObjectContents
	{
		ObjectId ObjectId { get; }
		Eco.Cache.ExistenceState BoldExistenceState { get; set; }
		PersistenceState BoldPersistenceState { get; set; }
		int BoldMemberCount { get; }
		int TimeStamp { get; set; }
		bool IsReadOnly { get; set; }
		bool IsModified { get; }
		string GlobalId { get; set; }
		IBoldValue get_ValueByIndex(int index);
	}

	/// <summary>A set of objects seen as data.</summary>
	public interface IBoldValueSpace
	{
		IBoldObjectContents get_ObjectContentsByObjectId(ObjectId objectId);
		void AllObjectIds(ObjectIdList resultList, bool onlyLoaded);
		void ApplyValueSpace(IBoldValueSpace valueSpace, bool ignorePersistenceState);
	}
}
