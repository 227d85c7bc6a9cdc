namespace Eco.DataRepresentation
{
	/// <summary>
	/// Whether the object an <see cref="ObjectContents"/> stands for exists. Created is an object
	/// saved since the contents were last read. The es* names are the older spelling.
	/// </summary>
	public enum ExistenceState
	{
		NotCreated,
		Existing,
		Deleted,
		Created,
		esNotCreated = NotCreated,
		esExisting = Existing,
		esDeleted = Deleted,
		esUnassigned = NotCreated,
		esAssigned = Existing,
		tlMissing = Deleted
	}
}
