/*
 * Turns the constraints modeled on an object's UML type into IConstraint objects and appends them
 * to a list the caller supplies. The list overloads hand each object to the matching single-object
 * overload, and no overload clears the list, so results pile up across calls. Every rule passes
 * through OnCreateConstraint, where CreateConstraint subscribers can substitute their own rule
 * object before the default Constraint is used.
 */
using System.Collections;
using Eco.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using Eco.ObjectRepresentation;

namespace ValvoTix.EcoExtensions.Validation
{
	[LocalizableCategoryAttribute(typeof(Eco.Handles.HandlesStringRes), "ComponentCategoryValvoTix")]
	[ToolboxBitmap(typeof(ModeledConstraintProvider), "ValvoTix.EcoExtensions.Validation.ModeledConstraintProvider.bmp")]
	[ToolboxItem(true)]
	public class ModeledConstraintProvider : Component, IConstraintProvider
	{
		#region IConstraintProvider Members

		public void GetConstraintsForObject(IObject instance, ref ArrayList constraints)
		{
			// A deleted object contributes no rules, leaving the list unchanged.
			if(!instance.Deleted)
			{
				for(int i = 0; i < instance.UmlType.Constraints.Count; i++)
				{
					Eco.UmlRt.IConstraint constraint = instance.UmlType.Constraints[i];
					// The constraint's body text becomes the expression that IsValid later
					// evaluates.
					IConstraint value = OnCreateConstraint(instance, constraint.Name, constraint.Body.Body);
					constraints.Add(value);
				}
			}
		}

		public void GetConstraintsForObject(IObject instance, System.Collections.Generic.List<IConstraint> constraints)
		{
			if (!instance.Deleted)
			{
				for (int i = 0; i < instance.UmlType.Constraints.Count; i++)
				{
					Eco.UmlRt.IConstraint constraint = instance.UmlType.Constraints[i];
					IConstraint value = OnCreateConstraint(instance, constraint.Name, constraint.Body.Body);
					constraints.Add(value);
				}
			}
		}

		public void GetConstraintsForObjects(IObjectList objectList, ref ArrayList constraints)
		{
			foreach (IObject instance in objectList)
			{
				GetConstraintsForObject(instance, ref constraints);
			}
		}

		public void GetConstraintsForObjects(Eco.ObjectRepresentation.IObjectList objectList, System.Collections.Generic.List<IConstraint> constraints)
		{
			foreach (IObject instance in objectList)
			{
				GetConstraintsForObject(instance, constraints);
			}
		}
		#endregion

		#region Events
		public event CreateConstraintHandler CreateConstraint;
		#endregion

		/// <summary>
		/// Handlers may supply the rule object; when there are none, the rule has no name or
		/// expression for the handler's args, or the handler leaves Constraint null, a default
		/// Constraint is built.
		/// </summary>
		protected virtual IConstraint OnCreateConstraint(IObject instance, string name, string expression)
		{
			IConstraint constraint = null;
			CreateConstraintHandler eventHandler = CreateConstraint;
			// The event is raised only when name and expression are non-empty, because the args
			// constructor throws on empty text.
			if(CreateConstraint != null && !string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(expression))
			{
				CreateConstraintArgs e = new CreateConstraintArgs(instance, name, expression);
				// With several subscribers, each runs in turn on the same args, so the last one to
				// set Constraint decides the result.
				CreateConstraint(this, e);
				constraint = e.Constraint;
			}
			if(constraint == null)
			{
				var c =new Constraint();
                c.Instance = instance;
                c.Name = name;
                c.Expression = expression;
                constraint = c;
			}

			return constraint;
		}
	}
}
