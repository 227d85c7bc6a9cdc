using Eco.ObjectRepresentation;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Services
{
	/// <summary>Evaluates OCL expressions in the object space.</summary>
	public interface IOclService
	{
		IElement Evaluate(string expression);
		IElement Evaluate(IElement root, string expression);
		IElement Evaluate(IElement root, IClassifier context, IExternalVariableList variables, string expression);
		IElement EvaluateAndSubscribe(IElement root, string expression, ISubscriber reevaluateSubscriber, ISubscriber resubscribeSubscriber);
		IElement EvaluateAndSubscribe(IElement root, IExternalVariableList variables, string expression, ISubscriber reevaluateSubscriber, ISubscriber resubscribeSubscriber);
		IElement EvaluateAndSubscribe(IElement root, IClassifier context, string expression, ISubscriber reevaluateSubscriber, ISubscriber resubscribeSubscriber);
		IElement EvaluateAndSubscribe(IElement root, IClassifier context, IExternalVariableList variables, string expression, ISubscriber reevaluateSubscriber, ISubscriber resubscribeSubscriber);
		IElement GetDerivedElement(IElement root, string expression);
		/// <summary>The expression as a condition a persistence mapper can run in the database.</summary>
		Eco.Persistence.AbstractCondition CreateRetrieveCondition(IElement root, IExternalVariableList variables, string expression);
	}

	/// <summary>Evaluates OCL expressions in the database (as queries) and returns the objects found.</summary>
	public interface IOclPsService
	{
		IObjectList Execute(IElement root, string expression);
		IObjectList Execute(IElement root, IExternalVariableList variables, string expression, int maxAnswers, int offset);
	}
}
