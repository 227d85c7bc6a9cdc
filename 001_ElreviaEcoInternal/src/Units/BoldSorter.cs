using System.Runtime.CompilerServices;
namespace Eco.Internal.Units
{
    /// <summary>
    /// Compares the items at two positions of a list: negative, zero or positive.
    /// </summary>
    public delegate int TBoldSortCompare(int Index1, int Index2);

    /// <summary>
    /// Exchanges the items at two positions of a list.
    /// </summary>
    public delegate void TBoldSortExchange(int Index1, int Index2);

    /// <summary>
    /// The unit BoldSorter: sorts a list it sees only through a compare and an exchange of
    /// positions.
    /// </summary>
    public sealed class BoldSorter
    {
        /// <summary>
        /// Sorts the positions From..To (inclusive) with quicksort; the list is changed only
        /// through Exchange.
        /// </summary>
        public static void BoldSort(int From, int To, TBoldSortCompare Compare, TBoldSortExchange Exchange)
        {
            while (From < To)
            {
                // The middle item is moved to To and used as pivot.
                int middle = From + (To - From) / 2;
                if (middle != To)
                {
                    Exchange(middle, To);
                }
                int store = From;
                for (int i = From; i < To; i++)
                {
                    if (Compare(i, To) < 0)
                    {
                        if (i != store)
                        {
                            Exchange(i, store);
                        }
                        store++;
                    }
                }
                if (store != To)
                {
                    Exchange(store, To);
                }
                // The smaller side is sorted by recursion, the larger one by the loop.
                if (store - From < To - store)
                {
                    BoldSort(From, store - 1, Compare, Exchange);
                    From = store + 1;
                }
                else
                {
                    BoldSort(store + 1, To, Compare, Exchange);
                    To = store - 1;
                }
            }
        }

        public static void Initialize()
        {
        }

        static BoldSorter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            Initialize();
        }
    }
}
