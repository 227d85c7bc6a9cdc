using System.Windows.Forms;

namespace Eco.Handles
{
	/// <summary>What the expression editor gives back: how it was closed and the expression as edited.</summary>
	public class OclEditorResult
	{
		private readonly DialogResult dialogResult;
		private readonly string expression;

		public OclEditorResult(DialogResult dialogResult, string expression)
		{
			this.dialogResult = dialogResult;
			this.expression = expression;
		}

		public DialogResult DialogResult
		{
			get { return dialogResult; }
		}

		public string Expression
		{
			get { return expression; }
		}
	}
}
