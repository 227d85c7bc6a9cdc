/*
 * Supports OCL ordering. CompareElements compares two elements through their underlying objects.
 * SortIteration pairs each source element with its sort key, sorts the pairs, then appends the
 * objects in sorted order to the iteration's result collection.
 */
namespace Eco.Internal.Units {
    using Elrevia.Delphi;
    using Eco.ObjectRepresentation;
    using Eco.Ocl;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    
    
    public sealed class BoldOclEvaluator {
        
        /// <summary>
        /// Only the left object must implement IComparable; the right object is handed to CompareTo
        /// unconverted. A null left object also raises the error, because the as-cast yields null.
        /// </summary>
        internal static int CompareElements(IElement left, IElement right) {
            object o1 = left.AsObject;
            object o2 = right.AsObject;
            IComparable ic1 = (o1 as IComparable);
            if ((ic1 == null)) {
                throw new EBoldOCLError(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(BoldOclConst), "Elrevia.Eco.Internal.BoldOclConst:sIComparableNotImplemented"));
            }
            else {
                return ic1.CompareTo(o2);
            }
        }
        
        /// <summary>
        /// sortNode.Element must be a collection holding one key per source element, at the same
        /// index; each SortPair keeps a key and its object together while the pairs are sorted.
        /// </summary>
        internal static void SortIteration(TBoldOclIteration iteration, IElementCollection source, TBoldOclNode sortNode, TBoldOCLIteratorSpecifier specifier) {
            IElementCollection sortArgs = ((IElementCollection)(sortNode.Element));
            ArrayList pairs = new ArrayList();
            int last = (source.Count - 1);
            int index = 0;
            // With an empty source, last is -1, so both loops are skipped and nothing is added to
            // the result.
            if ((index <= last)) {
                last = (last + 1);
                do {
                    SortPair pair = new SortPair();
                    pair.SortArg = sortArgs[index];
                    pair.SortObj = source[index];
                    pairs.Add(pair);
                    index = (index + 1);
                }
                while ((index != last));
            }
            // Any other specifier leaves the pairs unsorted, so the result keeps source order.
            // ArrayList.Sort is not stable, so equal keys may change their relative order.
            switch (specifier) {
                case TBoldOCLIteratorSpecifier.OclOrderBy:
                {
                    pairs.Sort(new AscendingComparer());
                    break;
                }
                case TBoldOCLIteratorSpecifier.OclOrderDescending:
                {
                    pairs.Sort(new DescendingComparer());
                    break;
                }
            }
            IElementCollection result = ((IElementCollection)(iteration.Element));
            last = (source.Count - 1);
            index = 0;
            if ((index <= last)) {
                last = (last + 1);
                do {
                    result.Add(((SortPair)(pairs[index])).SortObj);
                    SortPair sortedPair = ((SortPair)(pairs[index]));
                    // Each pair is freed as soon as its object is copied out, and the list is
                    // freed after the loop.
                    sortedPair.Free();
                    index = (index + 1);
                }
                while ((index != last));
            }
            TObjectHelper.Free(pairs);
        }
    }
}
