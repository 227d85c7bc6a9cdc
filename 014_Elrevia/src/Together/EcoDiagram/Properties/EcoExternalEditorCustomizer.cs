using System.Drawing.Design;

using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Studio.Together;
using Elrevia.Studio.Together.Property.Cusomizer;

namespace Elrevia.Together.EcoDiagram.Properties
{
	/// <summary>
	/// Associates specialized modal collection editors with properties
	/// that use the ECO collection editor ids.
	/// </summary>
	public class EcoExternalEditorCustomizer: IEditorCustomizer
	{

		/// <summary>
		/// Private so that the only instance is the one handed out by Instance.
		/// </summary>
		EcoExternalEditorCustomizer() { }

		public static EcoExternalEditorCustomizer Instance
		{
			get
			{
				// Created lazily on first access; the check is not synchronized, so concurrent
				// first calls could create two instances.
				if (_Instance == null)
				{
					_Instance = new EcoExternalEditorCustomizer();
				}

				return _Instance;
			}
		}
		private static EcoExternalEditorCustomizer _Instance = null;


		/// <summary>
		/// This method determines if a specialized modal editor is available for
		/// the specified property.
		/// </summary>
		/// <param name="property">Property with the specified editors.</param>
		/// <returns>true - if a special modal editor exists for the specified property.
		///          false - if an editor not found for the specified property.</returns>
		/// <param name="editor">Specified editor.</param>

		public bool GetEditor(IProperty property, out UITypeEditor editor)
		{
			// The out parameter must be assigned on every path, including when false is returned.
			editor = null;

			if (property.Editor != null)
			{
				// The ids must match exactly the ids registered by the ExternalModal editors and
				// used by the property factories; any other id falls through to false.
				switch (property.Editor.Id)
				{
					case "[ECO]editor.NameBodyCollection":
						editor = new EcoCollectionEditor(typeof(NameBodyCollection));
						return true;
					case "[ECO]editor.NameCollection":
						editor = new EcoCollectionEditor(typeof(NameCollection));
						return true;
					case "[ECO]editor.BodyCollection":
						editor = new EcoCollectionEditor(typeof(BodyCollection));
						return true;
				}
		    }

			return false;
		}
	}
}
