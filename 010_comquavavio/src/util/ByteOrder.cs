using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.util {
    partial class ByteOrder {
        [JavaFlags(25)]
        public static double readDouble(sbyte[] aBuf) {
            return (java.lang.Double.longBitsToDouble(readLong(aBuf)));
        }

        [JavaFlags(25)]
        public static void writeDouble(sbyte[] aBuf, double v) {
            writeLong(aBuf, java.lang.Double.doubleToLongBits(v));
        }

        [JavaFlags(25)]
        public static sbyte[] intArrayToByteArray(int[] ints) {
            // A null array is treated as empty and gives an empty result.
            int n = (ints != null) ? ints.Length : 0;

            // Each int takes four bytes in the order writeInt writes them, so 3 ints give 12
            // bytes.
            sbyte[] i = new sbyte[n * 4];
            sbyte[] a = new sbyte[4];

            for (int j = 0; j < n; j++) {
                writeInt(a, ints[j]);

                for (int k = 0; k < 4; k++)
                    i[(j * 4) + k] = a[k];
            }

            return (i);
        }

        [JavaFlags(25)]
        public static int[] byteArrayToIntArray(sbyte[] bytes) {
            int n = (bytes != null) ? bytes.Length : 0;
            // Leftover bytes past a multiple of four are ignored; 10 bytes give 2 ints.
            int i = n / 4;

            int[] j = new int[i];
            sbyte[] k = new sbyte[4];

            for (int l = 0; l < i; l++) {
                for (int m = 0; m < 4; m++)
                    k[m] = bytes[(l * 4) + m];

                j[l] = readInt(k);
            }

            return (j);
        }
    }
}
