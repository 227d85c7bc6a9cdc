using System;
using System.Collections;
using Elrevia.Delphi;
using Eco.UmlRt;

namespace Eco.Internal
{
	/// <summary>
	/// Makes a Hashtable keyed by model elements compare its keys with IsSame and hash them with
	/// GetIsSameHashCode, so two wrappers of one element find the same entry.
	/// </summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public sealed class ModelElementSameHash : IHashCodeProvider, IComparer, IEqualityComparer
	{
		private static readonly ModelElementSameHash instance = new ModelElementSameHash();

		public static IHashCodeProvider HashCodeProvider
		{
			get { return instance; }
		}

		public static IComparer Comparer
		{
			get { return instance; }
		}

		public static IEqualityComparer EqualityComparer
		{
			get { return instance; }
		}

		public int GetHashCode(object obj)
		{
			IModelElement element = obj as IModelElement;
			return element != null ? element.GetIsSameHashCode() : (obj == null ? 0 : obj.GetHashCode());
		}

		/// <summary>0 when the two are the same element; otherwise non-zero (there is no order).</summary>
		public int Compare(object x, object y)
		{
			return Same(x, y) ? 0 : 1;
		}

		bool IEqualityComparer.Equals(object x, object y)
		{
			return Same(x, y);
		}

		private static bool Same(object x, object y)
		{
			if (object.ReferenceEquals(x, y))
				return true;
			IModelElement left = x as IModelElement;
			IModelElement right = y as IModelElement;
			if (left != null && right != null)
				return left.IsSame(right);
			return x != null && x.Equals(y);
		}
	}
}
