/*
 * Declares modal editor ids for three ECO string-collection kinds, and an in-place integer editor
 * that checks its own input. The collection classes only register an ExternalModal id each.
 * EcoExternalEditorCustomizer maps those same three ids to an EcoCollectionEditor of the matching
 * collection type, which supplies the dialog.
 */
using System.Drawing.Design;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.Projects.Extensibility;

namespace Elrevia.Together.EcoDiagram.Properties {
	/// <summary>
	/// The id here is the one FormerNames uses in AssociationEndTaggedValuesProperty.
	/// </summary>
	internal class NameBodyCollectionEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyEditor	{	


	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public NameBodyCollectionEditor() : base("[ECO]editor.NameBodyCollection", Elrevia.Together.OpenAPI3.Inspector.PropertyEditorType.ExternalModal) 
		{
		}

	}


	internal class NameCollectionEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyEditor	{	


	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public NameCollectionEditor() : base("[ECO]editor.NameCollection", Elrevia.Together.OpenAPI3.Inspector.PropertyEditorType.ExternalModal) 
		{
		}

	}

	internal class BodyCollectionEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyEditor	{	


	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public BodyCollectionEditor() : base("[ECO]editor.BodyCollection", Elrevia.Together.OpenAPI3.Inspector.PropertyEditorType.ExternalModal) 
		{
		}

	}


	/// <summary>
	/// Edited in place and acting as its own validator.
	/// </summary>
	internal class IntegerEditor : Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyEditor, IPropertyValidator	{	


	    /// <summary>
	    /// Class defauld constructor		
	    /// </summary>
		public IntegerEditor() : base("[ECO]editor.Integer", Elrevia.Together.OpenAPI3.Inspector.PropertyEditorType.InPlace) 
		{
		}

		/// <summary>
		/// Returning this instance makes CanSetValue below the check applied to the entered text.
		/// </summary>
		public override IPropertyValidator Validator
		{
			get
			{
				return this;
			}
		}

		public bool CanSetValue(string val)
		{
			try
			{
				// Accepts only text that int.Parse reads as a 32-bit signed integer, such as "-42"
				// or " 7 ". Null, empty, non-numeric or out-of-range text, such as "2147483648",
				// throws and yields false.
				int.Parse(val);
				return true;
			}
			catch
			{
				return false;
			}
		}

	}

}
