/*
 * Lets a property grid edit a string-valued tagged value as a list. The string is loaded into a
 * SpecialStringCollection of the type given at construction and edited in the standard modal
 * collection dialog. The result is then returned as that collection's string form.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements.Collections;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Studio.Together;
using Elrevia.Together.OpenAPI3.Model.Elements.Types;
using Elrevia.Together.OpenAPI3.Projects.Extensibility;
using Elrevia.Together.OpenAPI3.Dependencies;
using Elrevia.Together.OpenAPI3.Exceptions;
using Elrevia.Together.OpenAPI3.Projects;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements.Kernel;

using Elrevia.Together.InternalAPI.UI.Forms;


using Elrevia.Together.InternalAPI.UI.Contributions;

namespace Elrevia.Together.EcoDiagram.Properties
{
	public class EcoCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		/// <summary>
		/// This must be a SpecialStringCollection type with a public parameterless constructor,
		/// because EditValue creates it through Activator and casts it.
		/// </summary>
		private Type collectionType;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			UITypeEditorEditStyle ret = UITypeEditorEditStyle.Modal;
			return ret;
		}

		public EcoCollectionEditor(Type type)
			: base(type)
		{
			collectionType = type;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// The incoming value is expected to be non-null; its string form seeds the new
			// collection.
			string text = value.ToString();
			SpecialStringCollection collection = (SpecialStringCollection)System.Activator.CreateInstance(collectionType);
			collection.SetFromString(text);
			object newValue = base.EditValue(context, provider, collection);
			if (newValue != null && newValue.ToString() != null)
			{
				return newValue.ToString();
			}
			// A null result from the base editor comes back as an empty string instead of the old
			// text.
			return "";
		}
	}
}
