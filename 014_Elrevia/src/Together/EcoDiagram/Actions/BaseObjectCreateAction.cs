/*
 * Creates a new model element of the configured metaclass in the package that holds the subject's
 * ReferenceCollection, then points the subject's "Instantiates" property at that element. CanApply
 * requires standard applicability, a subject not marked ReadOnly, and permission from
 * ModelActionHelper to create the metaclass in that package. Apply runs CanApply again, creates
 * the element from the context template, and records the new element's fully qualified name.
 * GetParentPackage finds the package by climbing parents to the first ReferenceCollection and
 * checking the metaclass of its container.
 */
using System;

using Elrevia.Together.DiagramBasics.Actions;
using Elrevia.Together.EcoDiagram.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.EcoDiagram.Actions
{
	internal class BaseObjectCreateAction : BaseCreateNodeAction
	{
		public BaseObjectCreateAction(AbstractAction.ActionInitializer objInitializer, string sMetaclass)
			: base(objInitializer, sMetaclass)
		{
		}

		#region AbstractAction overridings

		public override bool CanApply(IActionContext objContext)
		{
			//Get real subject from action context
			bool canApply = false;

			if (StandardIsApplicable(objContext))
			{
				Element realSubject = GetRealSubject(objContext);

				// The ReadOnly value is compared with bool.TrueString, so any other value,
				// including null, counts as writable.
				if (realSubject != null && !bool.TrueString.Equals(realSubject.getPropertyValue("ReadOnly")))
				{
					//Find package containing the ReferenceCollection
					Entity parent = GetParentPackage(realSubject);
					canApply = ModelActionHelper.CanCreate(parent, ElementMetaclass);
				}
			}
			return canApply;
		}

		public override bool Apply(IActionContext objContext)
		{
			bool applied = false;

			// Because CanApply runs again here, a context that is not applicable returns false
			// without changing the model.
			if (CanApply(objContext))
			{
				//Get real subject from action context
				Entity realSubject = GetRealSubject(objContext);

				if (realSubject != null)
				{
					//Find package containing the ReferenceCollection
					Entity parent = GetParentPackage(realSubject);
					if (parent != null)
					{
						Entity template = objContext.Template;

						//Create EcoObject  
						Entity objNewObject = ModelActionHelper.Create(parent.getUniqueName().getID(), ElementMetaclass, -1, template);

						// "Instantiates" is only updated when creation returned an element;
						// otherwise applied stays false.
						if (objNewObject != null)
						{
							//Find instantiated class
							Entity objClass = ActionUtils.GetInstantiatedClass(realSubject);

							//Change value of Instantiates property
							realSubject.setPropertyValue("Instantiates",
								SciHelperAccess.SciHelper.GetElementFQN(objNewObject));

							applied = true;
						}
					}
				}
			}
			return applied;
		}
		#endregion

		/// <summary>
		/// Returns parent package of the parameter element
		/// </summary>
		private Entity GetParentPackage(Element elem)
		{
			Entity parent = null;

			// The walk stops at the first ReferenceCollection found going up; if none exists, elem
			// ends as null and the method returns null.
			while (elem != null && !(elem is ReferenceCollection))
			{
				elem = elem.getParent();
			}

			if (elem != null)
			{
				Entity grandParent = elem.getParent();
				if (grandParent != null)
				{
					string sMetaclass = grandParent.getUniqueName().getMetaclass();
					// Only an EcoPackage or "Project" container is accepted; any other container
					// yields null, which makes Apply do nothing.
					if (EcoDiagramStrings.MetaclassEcoPackage.Equals(sMetaclass)
						|| "Project".Equals(sMetaclass))
					{
						parent = grandParent;
					}
				}
			}
		
			return parent;
		}
	}
}
