/*
 * Hash index whose items are looked up by a key object that each subclass takes from the item.
 * Items and lookup keys hash the same way, so an item indexed under key K is found by Find(K), and
 * Match then compares with Object.Equals. Warning 1591 is turned off for the file.
 */
#pragma warning disable 1591

namespace Eco.Internal
{
	using System;
	using System.Collections;

	[global::Elrevia.Delphi.TUnitNameAttribute("Elrevia.Eco.Internal.BoldHashIndexes")]
	public abstract class TBoldObjectHashIndex: TBoldHashIndex
	{
		/// <summary>
		/// Used for both hashing and matching, so the two always see the same key for an item.
		/// </summary>
		protected internal abstract object ItemAsKeyObject(object Item);

		protected internal override uint HashItem(object Item)
		{
			return TBoldObjectHashIndex.HashObject(ItemAsKeyObject(Item));
		}

		protected internal override bool Match(object Key, object Item)
		{
			return (global::System.Object.Equals(Key, ItemAsKeyObject(Item)));
		}

		protected internal override uint Hash(object Key)
		{
			uint result;
			// A null key hashes to 0. The hash code is widened to long before Math.Abs, because
			// int.MinValue has no positive counterpart as an int.
			if (Key != null)
				result = (uint)global::System.Math.Abs((long)Key.GetHashCode());
			else
				result = 0;
			return result;
		}

		/// <summary>
		/// Same computation as Hash: hash codes of -5 and 5 both give 5, and null gives 0.
		/// </summary>
		protected internal static uint HashObject(object KeyObject)
		{
			uint result;
			if (KeyObject != null)
				result = (uint)global::System.Math.Abs((long)KeyObject.GetHashCode());
			else
				result = 0;
			return result;
		}

		protected internal object FindByObject(object KeyObject)
		{
			return base.Find(KeyObject);
		}

		protected internal void FindAllByObject([global::System.Runtime.InteropServices.In()] object KeyObject, global::System.Collections.ArrayList List)
		{
			base.FindAll(KeyObject, List);
		}

		static TBoldObjectHashIndex()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
							typeof(global::Eco.Internal.Units.BoldHashIndexes).TypeHandle );
		}

		public TBoldObjectHashIndex()
		{
		}
	}
}
