namespace com.elrevia.starteam.gui.model.action
{
	/// <summary>
	/// What performSingleItemAction returns for one item: it worked, it failed, or the item was
	/// skipped.
	/// </summary>
	public class OperationStatus
	{
		public const int SUCCEEDED = 0;
		public const int FAILED = 1;
		public const int SKIPPED = 2;
	}
}
