namespace Eco.WinForm
{
	/// <summary>
	/// What a button extended by EcoListActionExtender does. The numeric value is also the index
	/// of the button's image in the extender's ImageList.
	/// </summary>
	public enum ListAction
	{
		None,
		Add,
		Delete,
		MovePrev,
		MoveNext,
		MoveFirst,
		MoveLast,
		Unlink,
		Reload,
		ShowAutoForm,
		MoveUp,
		MoveDown,
		/// <summary>Evaluates the button's ActionExpression on the current element (e.g. "self.Save").</summary>
		ExecuteMethod
	}
}
