/*
 * Holds one named rule for a model object and evaluates its expression through the object's OCL
 * service whenever IsValid is read.
 */
using Eco.ObjectRepresentation;
using Eco.Services;

namespace ValvoTix.EcoExtensions.Validation
{
	public class Constraint : IConstraint
	{
		#region Fields
		private IObject instance;
		private string name;
		private string expression;
		#endregion

		#region IConstraint Members

		public IObject Instance
		{
			get{ return instance; }
            set { instance = value; }
		}

		public string Name
		{
			get{ return name; }
            set { name = value; }

		}

		public string Expression
		{
			get{ return expression; }
            set { expression = value; }
		}

		public bool IsValid
		{
			get
			{
				IOclService oclService = (IOclService)Instance.ServiceProvider.GetEcoService(typeof(IOclService));
				// The result is unboxed with a bool cast, so an expression that does not yield a
				// Boolean makes the read throw.
				return (bool)oclService.EvaluateAndSubscribe(Instance, Expression, null, null).AsObject;
			}
		}

		#endregion
	}
}
