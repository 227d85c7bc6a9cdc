using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Handles
{
	/// <summary>
	/// The design-time editor of an expression (a handle's Expression, a filter, a column's
	/// expression): the expression in a text box, checked against its static context when OK is
	/// pressed; an accepted expression is written back.
	/// </summary>
	public sealed partial class OclEditorSupport
	{
		private OclEditorSupport()
		{
		}

		/// <summary>Shows the editor modally; true when the expression was accepted and written back.</summary>
		/// <param name="helpService">The IDE's help, for F1 on the editor (may be null).</param>
		/// <param name="editable">The expression and its static context.</param>
		/// <param name="projectNeedsRebuild">The compiled model may be out of date: the editor says so.</param>
		public static bool ShowEditor(IHelpService helpService, IHasEditableExpression editable, bool projectNeedsRebuild)
		{
			IStaticContext context = editable.StaticContext;
			using (Form form = new Form())
			{
				form.Text = "OCL";
				form.ClientSize = new Size(520, 260);
				form.StartPosition = FormStartPosition.CenterScreen;
				Label info = new Label();
				info.Dock = DockStyle.Top;
				info.Height = 36;
				IClassifier contextType = context == null ? null : context.StaticUmlType;
				info.Text = (contextType == null ? "" : contextType.Name) + (projectNeedsRebuild ? Environment.NewLine + HandlesStringRes.sProjectNeedsRebuild : "");
				TextBox text = new TextBox();
				text.Multiline = true;
				text.Dock = DockStyle.Fill;
				text.ScrollBars = ScrollBars.Vertical;
				text.Text = editable.Expression;
				Label error = new Label();
				error.Dock = DockStyle.Bottom;
				error.Height = 36;
				error.ForeColor = Color.Red;
				FlowLayoutPanel buttons = new FlowLayoutPanel();
				buttons.Dock = DockStyle.Bottom;
				buttons.FlowDirection = FlowDirection.RightToLeft;
				buttons.Height = 34;
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				Button ok = new Button();
				ok.Text = "OK";
				ok.Click += delegate(object sender, EventArgs e)
				{
					string message = Check(context, text.Text);
					error.Text = message ?? "";
					if (message == null)
						form.DialogResult = DialogResult.OK;
				};
				buttons.Controls.Add(cancel);
				buttons.Controls.Add(ok);
				form.Controls.Add(text);
				form.Controls.Add(info);
				form.Controls.Add(error);
				form.Controls.Add(buttons);
				form.AcceptButton = null;
				form.CancelButton = cancel;
				if (helpService != null)
					form.HelpRequested += delegate(object sender, HelpEventArgs e) { helpService.ShowHelpFromKeyword("OCL"); };
				if (form.ShowDialog() != DialogResult.OK)
					return false;
				editable.Expression = text.Text;
				return true;
			}
		}

		/// <summary>Null when the expression is empty or types in its context (or there is no OCL type service to ask), else the error.</summary>
		private static string Check(IStaticContext context, string expression)
		{
			if (expression.Trim().Length == 0 || context == null || context.OclTypeService == null)
				return null;
			try
			{
				context.OclTypeService.ExpressionType(expression, context.StaticUmlType, true, context.VariableList);
				return null;
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}
	}
}
