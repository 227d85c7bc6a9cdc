using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Handles
{
	public sealed partial class OclEditorSupport
	{
		/// <summary>Shows the editor for an expression in a type system (no handle around it); see the full overload.</summary>
		public static OclEditorResult ShowEditor(ITypeService service, IEcoTypeSystem typeSystem, IClassifier context, string expression, IExternalVariableList variables)
		{
			return ShowEditor(service, typeSystem, context, expression, variables, false, null, null);
		}

		/// <summary>
		/// Shows the editor modally for an expression whose context is the classifier context (null
		/// for none) with the given variables; OK accepts the text only when service types it (and,
		/// given an expected type, when its type conforms to that). The result holds how the editor
		/// was closed and the text as edited.
		/// </summary>
		/// <param name="projectNeedsRebuild">The compiled model may be out of date: the editor says so.</param>
		/// <param name="expectedType">The type the expression must have, or null.</param>
		/// <param name="helpService">The IDE's help, for F1 on the editor (may be null).</param>
		public static OclEditorResult ShowEditor(ITypeService service, IEcoTypeSystem typeSystem, IClassifier context, string expression, IExternalVariableList variables, bool projectNeedsRebuild, IClassifier expectedType, IHelpService helpService)
		{
			using (Form form = new Form())
			{
				form.Text = "OCL";
				form.ClientSize = new Size(520, 260);
				form.StartPosition = FormStartPosition.CenterScreen;
				Label info = new Label();
				info.Dock = DockStyle.Top;
				info.Height = 36;
				info.Text = (context == null ? "" : context.Name) + (expectedType == null ? "" : " -> " + expectedType.Name) + (projectNeedsRebuild ? Environment.NewLine + HandlesStringRes.sProjectNeedsRebuild : "");
				TextBox text = new TextBox();
				text.Multiline = true;
				text.Dock = DockStyle.Fill;
				text.ScrollBars = ScrollBars.Vertical;
				text.Text = expression == null ? "" : expression;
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
					string message = Check(service, context, text.Text, variables, expectedType);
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
				form.CancelButton = cancel;
				if (helpService != null)
					form.HelpRequested += delegate(object sender, HelpEventArgs e) { helpService.ShowHelpFromKeyword("OCL"); };
				DialogResult result = form.ShowDialog();
				return new OclEditorResult(result, result == DialogResult.OK ? text.Text : expression);
			}
		}

		/// <summary>Null when the expression is empty or types in its context (and conforms to the expected type), else the error.</summary>
		internal static string Check(ITypeService service, IClassifier context, string expression, IExternalVariableList variables, IClassifier expectedType)
		{
			if (expression.Trim().Length == 0 || service == null)
				return null;
			try
			{
				IClassifier type = service.ExpressionType(expression, context, true, variables);
				if (expectedType != null && type != null && type.EcoClassifier != null && !type.EcoClassifier.ConformsTo(expectedType))
					return type.Name + " does not conform to " + expectedType.Name;
				return null;
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}
	}
}
