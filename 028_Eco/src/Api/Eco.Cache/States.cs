namespace Eco.Cache
{
	/// <summary>Whether an object of the cache exists. The es* names are the older spelling.</summary>
	public enum ExistenceState
	{
		NotCreated,
		Existing,
		Deleted,
		esNotCreated = NotCreated,
		esExisting = Existing,
		esExists = Existing,
		esDeleted = Deleted
	}

	/// <summary>
	/// How a cached value stands to the database: current, modified in memory, not fetched
	/// (invalid), never stored (transient), or belonging to an object not yet saved (new).
	/// The ps* names are the older spelling.
	/// </summary>
	public enum PersistenceState
	{
		Current,
		Modified,
		Invalid,
		Transient,
		New,
		Absent,
		psClean = Current,
		psModified = Modified,
		PersistentDirty = Modified,
		psInvalid = Invalid,
		psTransient = Transient,
		psNew = New
	}

	public delegate void ValueChangedDelegate(Locator locator, int memberIndex);

	public delegate void ExistenceChangedDelegate(Locator locator);
}
