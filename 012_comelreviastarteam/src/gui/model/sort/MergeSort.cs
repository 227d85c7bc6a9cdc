/*
 * Sorts any MergeSortCollection with a top-down merge sort that reaches the data only through the
 * interface, so the collection decides how data and scratch space are stored. Each merge fills
 * scratch slots low through high and then copies them back to the same positions.
 */
namespace com.elrevia.starteam.gui.model.sort
{
    public class MergeSort
    {
        public static void sort(MergeSort.MergeSortCollection coll)
        {
            sort2(coll, 0, coll.length() - 1);
        }
        /// <summary>
        /// Sorts rows low through high inclusive. With low 0 and high 3, mid is 1, so rows 0 to 1
        /// and rows 2 to 3 are sorted and then merged. An empty collection gives high -1 and
        /// returns at once.
        /// </summary>
        private static void sort2(MergeSort.MergeSortCollection coll, int low, int high)
        {
            if (low >= high)
                return;
            int mid = (low + high) / 2;
            sort2(coll, low, mid);
            sort2(coll, mid + 1, high);
            int src = low, dest = mid + 1;
            for (int i = low; i <= high; i++)
            {
                // Takes from the left run only while it has rows and either the right run is used
                // up or the left row is strictly smaller; on a tie the right-hand row goes first.
                if (src <= mid && (dest > high || coll.compareDest(src, dest) < 0))
                    coll.saveScratch(src++, i);
                else
                    coll.saveScratch(dest++, i);
            }
            // Copies the merged scratch slots back into live rows at the same positions.
            for (int i = low; i <= high; i++)
                coll.setFrom(i, i);
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        [com.ms.vjsharp.cor.JavaInterface]
        [com.ms.vjsharp.cor.JavaFlags(1545)]
        public interface MergeSortCollection
        {
            int length();
            void swap(int x, int y);
            void copy(int pos, int len);
            void setFrom(int src, int dest);
            void saveScratch(int dest, int scratch);
            int compareScratch(int x, int y);
            int compareDest(int x, int y);
        }
    }
}
