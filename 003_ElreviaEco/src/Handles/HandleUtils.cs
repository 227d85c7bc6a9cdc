using Eco.UmlRt;

namespace Eco.Handles
{
	/// <summary>Small helpers shared by the handles.</summary>
	internal sealed class HandleUtils
	{
		private HandleUtils()
		{
		}

		/// <summary>
		/// The type of one item of a value of the given type: the element type of a collection type,
		/// the type itself otherwise (a single value renders as a list of one). Null stays null.
		/// </summary>
		public static IClassifier ItemType(IClassifier classifier)
		{
			ICollectionType collectionType = classifier as ICollectionType;
			if (collectionType != null)
				return collectionType.ElementType;
			return classifier;
		}
	}
}
