using Eco.UmlRt;

namespace Eco.Ocl.Support
{
	/// <summary>The type of an OCL value, as the OCL service sees it (a classifier, a collection of one, a type used as a value ...).</summary>
	public interface IOclType
	{
	}

	/// <summary>Makes the OCL types of classifiers.</summary>
	public interface IOclTypeFactory
	{
		IOclType TypeForClassifier(IClassifier classifier);
		IOclType TypeType { get; }
	}

	/// <summary>The operations installed in an OCL service.</summary>
	public interface IOclOperationCollection
	{
		int Count { get; }
	}
}
