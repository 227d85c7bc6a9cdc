using System;
using Elrevia.Together.OpenAPI3.ModelExtension;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Elements.Kernel;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.UI.Trees;

using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.SciAPINames;
using Elrevia.Together.OpenAPI3.Model.Elements.Types;
using Elrevia.Together.EcoSourceModel;
using Elrevia.Together.EcoPerformers.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements.Collections;

namespace Elrevia.Together.EcoDiagram.Properties
{
	/// <summary>
	/// Chooser dialog that allows only ECO classes to be selected.
	/// </summary>
	public class EcoClassChooser : ElementChooser
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="EcoClassChooser"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="title">The title.</param>
        /// <param name="help">The help.</param>
        public EcoClassChooser(Element element, string title, string help)
            : base(new ModelTreeView(new EcoModelViewTreeModel()))
		{
			
		}







		/// <summary>
		/// Determines whether the specified element can be selected.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>
		/// 	<c>true</c> if element can be selected; otherwise, <c>false</c>.
		/// </returns>
		protected override bool CanSelectElement(Element element)
		{
			// False for null, so an empty selection can never be confirmed.
			bool ret = false;
			if (element != null)
			{
				// The metaclass is read from the element's unique name rather than from its CLR
				// type.
				string metaclass = element.getUniqueName().getMetaclass();				

                // Only EcoClass elements can be selected; packages are shown in the tree but
                // cannot be chosen.
                if ("EcoClass".Equals(metaclass))
                {
					ret = true;
				}
			}
			return ret;
		}
	}
}
