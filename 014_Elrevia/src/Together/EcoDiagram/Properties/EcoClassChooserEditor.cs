using Elrevia.Together.OpenAPI3.ModelExtension;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Projects.Extensibility;
using Elrevia.Together.OpenAPI3.Inspector;

using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Exceptions;
using Elrevia.Together.OpenAPI3.Projects;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.OpenAPI3.UI;

using Elrevia.Together.OpenAPI3.Preferences;
using System.Windows.Forms;

namespace Elrevia.Together.EcoDiagram.Properties
{
	/// <summary>
	/// Modal property editor that lets the user pick an ECO class.
	/// </summary>
	public class EcoClassChooserEditor : PropertyEditor, IExternalPropertyEditor
	{
		/// <summary>
		/// Used as the lookup context when resolving the current class name; null when the
		/// parameterless constructor is used.
		/// </summary>
		private Element editedElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="EcoClassChooserEditor"/> class.
		/// </summary>
		public EcoClassChooserEditor()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EcoClassChooserEditor"/> class.
		/// </summary>
		/// <param name="element">The element.</param>
		public EcoClassChooserEditor(Element element)
			: base("[ECO]editor.ClassEditor\t", PropertyEditorType.ExternalModal)
		{
			editedElement = element;
		}


	    /// <summary>
	    /// Invokes the editor
	    /// </summary>
	    /// <param name="sValue">The string value used to initialize the text box</param>
	    /// <returns>The new edited value or null if the value was not changed </returns>
		public string EditValue(string sValue)
		{
			string editedValue = null;

			// A null value is searched as an empty name.
			string qName = sValue == null ? "" : sValue;

			// The current value is resolved as a fully qualified class name, so the dialog can
			// start from that class.
			Element element = Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.FindClassByFQName(qName, editedElement);

			EcoClassChooser chooser = GetClassChooser(element);

			// Cancel, or OK with no selection, leaves the result null, meaning the value is
			// unchanged.
			if (chooser.ShowDialog() == DialogResult.OK)
			{
				Element selection = chooser.SelectedElement;
				if (selection != null)
				{
					EcoElement ecoElement = EcoUtil.FindCodeElement(selection);
					// Returns the simple name of the code element, not the fully qualified name
					// that was used for the lookup above.
					editedValue = ecoElement.GetSciElement().Name;
				}
			}

			return editedValue;
		}

		
		/// <summary>
		/// Gets the class chooser.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		protected virtual EcoClassChooser GetClassChooser(Element element)
		{
			// Virtual so subclasses can supply a chooser with different filtering.
			return new EcoClassChooser(element, Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CoreResourceProvider().GetString("property.editor.chooseclassdlg.title"), 
				"Help.Topic.ClooseClassDialog");
		}

		/// <summary>
		/// Gets the edited element.
		/// </summary>
		/// <value>The edited element.</value>
		protected Element EditedElement
		{
			get { return editedElement; }
		}
	}
}
