using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.EcoDiagram.Actions
{
	/// <summary>
	/// Base for code-element creation actions; every element it creates starts with public
	/// visibility.
	/// </summary>
	class BaseCreateCodeElementAction : Elrevia.Together.DiagramBasics.Actions.BaseCreateNodeAction
	{
		public BaseCreateCodeElementAction(AbstractAction.ActionInitializer objInitializer, string sMetaclass)
			: base(objInitializer, sMetaclass)
		{
		}

		public override bool IsApplicable(IActionContext objContext)
		{
			// On package and class diagrams the action always applies; elsewhere the standard
			// check decides.
			if (objContext.DiagramMetaclass == "Package Diagram" || objContext.DiagramMetaclass == "Class Diagram")
				return true;

			return base.StandardIsApplicable(objContext);
		}

		public override bool Apply(IActionContext objContext)
		{
			Entity template = this.GetTemplate(objContext);
			// The visibility is set on the template before base.Apply so the new element is
			// created with it.
			template.setPropertyValue("Visibility", "public");
			return base.Apply(objContext);
		}
	}

	class AddEcoConstructorAction : BaseCreateCodeElementAction
	{
		public AddEcoConstructorAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, "EcoOperation")
		{
		}

		/// <summary>
		/// Enabled only when the base allows it, the real subject exists and DoCustomCheck passes,
		/// so by default a class gets at most one constructor.
		/// </summary>
		public override bool CanApply(IActionContext objContext)
		{
			bool result = false;
			if (base.CanApply(objContext))
			{
				Entity objClass = base.GetRealSubject(objContext);
				if (objClass != null && this.DoCustomCheck(objClass))
				{
					result = true;
				}
			}
			return result;
		}

		public override bool Apply(IActionContext objContext)
		{
			// The template is marked as a constructor before base.Apply creates the element from
			// it.
			PrepareContext(objContext);
			return base.Apply(objContext);
		}

		/// <summary>
		/// Performs an extensible check of the supplied <paramref name="objClass"/>
		/// in order to determine if the action can be applied to it or not.
		/// </summary>
		/// <param name="objClass">the class the constructor would be added to</param>
		/// <returns>true if the <paramref name="objClass"/> passes the check; false otherwise</returns>
		protected virtual bool DoCustomCheck(Entity objClass)
		{
			return this.HasExistingConstructor(objClass) == false;
		}

		/// <summary>
		/// Marks the template of the new element as a public constructor.
		/// </summary>
		/// <param name="objContext">the action context that specifies the
		/// environment for this action</param>
		protected virtual void PrepareContext(IActionContext objContext)
		{
			Entity template = GetTemplate(objContext);
			// HasExistingConstructor recognises constructors by this exact bool.TrueString value.
			template.setPropertyValue("Constructor", bool.TrueString);
			template.setPropertyValue("Visibility", "public");
		}

		private bool HasExistingConstructor(Entity objClass)
		{
			bool result = false;
			for (EntityEnumeration e = objClass.childEntities(); e.hasMoreElements();)
			{
				Entity entity = e.next();
				// Deleted children are skipped, so a constructor that was removed does not block
				// adding a new one.
				if (!entity.isDeleted()
					&& "EcoOperation".Equals(entity.getUniqueName().getMetaclass())
					&& bool.TrueString.Equals(entity.getPropertyValue("Constructor")))
				{
					result = true;
					break;
				}
			}
			return result;
		}
	}
}
