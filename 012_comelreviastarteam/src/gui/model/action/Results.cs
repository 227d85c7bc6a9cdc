namespace com.elrevia.starteam.gui.model.action
{
	/// <summary>
	/// The result codes of an item action, as OperationStatus counts them.
	/// </summary>
	public class Results
	{
		public const int OK = OperationStatus.SUCCEEDED;
		public const int SKIPPED = OperationStatus.SKIPPED;
	}
}
