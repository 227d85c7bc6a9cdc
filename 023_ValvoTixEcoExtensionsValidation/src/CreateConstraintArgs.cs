/*
 * Carries a rule's object, name and expression to CreateConstraint handlers and brings back
 * whatever rule object a handler assigns.
 */
using System;
using Eco.ObjectRepresentation;

namespace ValvoTix.EcoExtensions.Validation
{
	public class CreateConstraintArgs : EventArgs
	{
		#region Fields
		public readonly IObject Instance;
		public readonly string Name;
		public readonly string Expression;
		/// <summary>
		/// Stays null unless a handler sets it; null makes the provider build a default Constraint
		/// instead.
		/// </summary>
		public IConstraint Constraint = null;

		#endregion

		public CreateConstraintArgs(IObject instance, string name, string expression)
		{
			if (instance == null)
				throw new ArgumentNullException("Instance cannot be null");
			// Empty text is refused as well as null.
			if (name == null || name == "")
				throw new ArgumentNullException("Name cannot be null");
			if (expression == null || expression == "")
				throw new ArgumentNullException("Expression cannot be null");

			Instance = instance;
			Name = name;
			Expression = expression;
		}
	}
}
