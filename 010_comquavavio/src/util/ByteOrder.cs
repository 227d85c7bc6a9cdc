/*
 * Converts primitive values to and from sbyte buffers in little-endian order. Each read and write
 * touches only the first 2, 4 or 8 elements of the buffer it is given. The array helpers pack and
 * unpack ints in 4-byte groups through readInt and writeInt.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.util {
    partial class ByteOrder {
        // The wire order is little-endian: the lowest byte comes first.
        [JavaFlags(25)]
        public static short readShort(sbyte[] aBuf) {
            // Masking with 0xff stops sign extension, so bytes {0x01, 0x02} read as 0x0201 = 513.
            return (short) ((aBuf[0] & 0xff) | ((aBuf[1] & 0xff) << 8));
        }

        [JavaFlags(25)]
        public static void writeShort(sbyte[] aBuf, short v) {
            aBuf[0] = (sbyte) v;
            aBuf[1] = (sbyte) (v >> 8);
        }

        [JavaFlags(25)]
        public static int readInt(sbyte[] aBuf) {
            return (aBuf[0] & 0xff) | ((aBuf[1] & 0xff) << 8) | ((aBuf[2] & 0xff) << 16) | ((aBuf[3] & 0xff) << 24);
        }

        [JavaFlags(25)]
        public static void writeInt(sbyte[] aBuf, int v) {
            for (int i = 0; i < 4; i++)
                aBuf[i] = (sbyte) (v >> (8 * i));
        }

        [JavaFlags(25)]
        public static long readLong(sbyte[] aBuf) {
            long v = 0L;
            // Walking from byte 7 down shifts each earlier-read byte left, leaving byte 0 as the
            // lowest.
            for (int i = 7; i >= 0; i--)
                v = (v << 8) | (long) (aBuf[i] & 0xff);
            return v;
        }

        [JavaFlags(25)]
        public static void writeLong(sbyte[] aBuf, long v) {
            for (int i = 0; i < 8; i++)
                aBuf[i] = (sbyte) (v >> (8 * i));
        }

        [JavaFlags(25)]
        public static double readDouble(sbyte[] aBuf) {
            // The long's bits are reinterpreted as an IEEE 754 double, mirroring writeDouble.
            return (java.lang.Double.longBitsToDouble(readLong(aBuf)));
        }

        [JavaFlags(25)]
        public static void writeDouble(sbyte[] aBuf, double v) {
            writeLong(aBuf, java.lang.Double.doubleToLongBits(v));
        }

        [JavaFlags(25)]
        public static sbyte[] intArrayToByteArray(int[] ints) {
            // A null array is treated as empty and yields a zero-length result.
            int n = (ints != null) ? ints.Length : 0;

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
            // Trailing bytes past a multiple of four are dropped, so 6 bytes give one int.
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
