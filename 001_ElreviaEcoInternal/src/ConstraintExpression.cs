using System;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>The OCL body of a constraint of the type system, as an expression.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class ConstraintExpression : IExpression
	{
		private TBoldConstraintRTInfo constraint;

		public ConstraintExpression(TBoldConstraintRTInfo Constraint)
		{
			constraint = Constraint;
		}

		public string Body
		{
			get { return constraint.ConstraintExpression; }
		}
	}
}
