/*
 * Adapts an Eco.ModelLayer.Constraint, whose body is held as an Expression object rather than a
 * string.
 */
using System;
using System.Text;

namespace Eco.ModelLayer.Integration
{
	public class ConstraintImpl : ModelElementImpl, Constraint
	{
		public ConstraintImpl(Eco.ModelLayer.Constraint source)
			: base(source)
		{ }

		private Eco.ModelLayer.Constraint Adaptee
		{
			get
			{
				return MLObject as Eco.ModelLayer.Constraint;
			}
		}

		#region Constraint Members

		/// <summary>
		/// The getter returns the Expression's ToString text, and the setter wraps the string in a
		/// new Expression. BodyText reads the Expression's Body property instead.
		/// </summary>
		public string Body
		{
			get
			{
				return Adaptee.Body.ToString();
			}
			set
			{
				Adaptee.Body = new Eco.ModelLayer.Expression(value);
			}
		}

		public string BodyText
		{
			get
			{
				return Adaptee.Body.Body;
			}
		}

		public Class ConstrainedElement
		{
			get
			{
				return ModelLayerSupport.Convert(Adaptee.ConstrainedElement) as Class;
			}
			set
			{
				Adaptee.ConstrainedElement = ModelLayerSupport.Convert(value) as Eco.ModelLayer.Class;
			}
		}

		#endregion
	}
}
