using Eco.DataRepresentation;
using Eco.UmlRt;

namespace Eco.Cache
{
	/// <summary>
	/// The object cache: the objects of a space (by locator), their ids, states and member values,
	/// both as held now (current) and as last read from the database (fetched).
	/// </summary>
	public interface ICache
	{
		Locator[] GetAllLocators();
		bool Contains(Locator locator);
		/// <summary>
		/// Objects are addressed by Locator; an ObjectId is reached only through the lookups below.
		/// </summary>
		Locator CreateNewObject(IClass umlClass);
		void DestroyObject(Locator locator);
		IClass GetUmlClass(Locator locator);

		Locator GetLocatorById(ObjectId objectId);
		Locator GetEnsuredLocatorById(ObjectId objectId);
		ObjectId GetIdByLocator(Locator locator);
		bool IsPersistent(Locator locator);
		void ApplyTranslationList(IdTranslationList translationList);

		ExistenceState GetExistenceState(Locator locator);
		void SetExistenceState(Locator locator, ExistenceState value);
		PersistenceState GetPersistenceState(Locator locator);
		void SetPersistenceState(Locator locator, PersistenceState value);
		/// <summary>
		/// Persistence state is kept per object and also per member, by memberIndex.
		/// </summary>
		PersistenceState GetMemberPersistenceState(Locator locator, int memberIndex);
		void SetMemberPersistenceState(Locator locator, int memberIndex, PersistenceState value);
		int GetTimestamp(Locator locator);
		void SetTimestamp(Locator locator, int value);

		/// <summary>
		/// Every value has two copies: the current one, as held now, and the fetched one, as last
		/// read from the database.
		/// </summary>
		object GetCurrentValue(Locator locator, int memberIndex);
		void SetCurrentValue(Locator locator, int memberIndex, object value);
		object GetFetchedValue(Locator locator, int memberIndex);
		void SetFetchedValue(Locator locator, int memberIndex, object value);
		/// <summary>
		/// This sets both copies to the same value; SetCurrentAndFetchedOrderNo does the same for
		/// order numbers.
		/// </summary>
		void SetCurrentAndFetchedValue(Locator locator, int memberIndex, object value);
		int GetCurrentOrderNo(Locator locator, int memberIndex);
		void SetCurrentOrderNo(Locator locator, int memberIndex, int orderNo);
		void SetCurrentAndFetchedOrderNo(Locator locator, int memberIndex, int orderNo);

		event ValueChangedDelegate ValueChanged;
		event ExistenceChangedDelegate ExistenceChanged;
	}
}
