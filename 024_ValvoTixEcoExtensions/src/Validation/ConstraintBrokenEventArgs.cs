using System;

namespace ValvoTix.EcoExtensions.Validation
{
	/// <summary>
	/// Event arguments for the ConstraintBrokenEvent.
	/// </summary>
	public class ConstraintBrokenEventArgs : EventArgs
	{
		/// <summary>
		/// The constraint that was broken.
		/// </summary>
		public readonly IConstraint Constraint;
		/// <summary>
		/// Creates a new instance of ConstraintBrokenEventArgs given constraint.
		/// </summary>
		/// <param name="constraint">The constraint that was broken.</param>
		public ConstraintBrokenEventArgs(IConstraint constraint)
		{
			// Holds the broken constraint unchanged for event handlers; null is not rejected here.
			Constraint = constraint;
		}
	}
}
