/*
 * Converts between byte[] and sbyte[] by value: the constructor keeps the array it receives and
 * builds a fresh copy of the other type, and the implicit operators return whichever one is asked
 * for, or null. Writes to the copy never reach the original, so callers that need the data back
 * must copy it themselves, as the stream adapters do.
 */
namespace Elrevia.StarTeam.Util.JSharp {
    public class SByteArrayAdapter {

        private byte[] m_bytes = null;
        private sbyte[] m_sbytes = null;

        public SByteArrayAdapter(sbyte[] sbytes) {
            m_sbytes = sbytes;
            if(sbytes != null) {
                m_bytes = Wrap(sbytes);
            }
        }
        public SByteArrayAdapter(byte[] bytes) {
            m_bytes = bytes;
            if(bytes != null) {
                m_sbytes = Unwrap(bytes);
            }
        }

        public static implicit operator sbyte[](SByteArrayAdapter arg) {
            return (arg != null) ? arg.m_sbytes : null;
        }
        public static implicit operator byte[](SByteArrayAdapter arg) {
            return (arg != null) ? arg.m_bytes : null;
        }

        // -- Utility methods:

        private static byte[] Wrap(sbyte[] sbytes) {
            // Each element is reinterpreted bit for bit: sbyte -1 becomes byte 255, and in Unwrap
            // byte 200 becomes sbyte -56.
            int len = sbytes.Length;
            byte[] result = new byte[len];
            for(int i = 0 ; i < len ; i++) {
                result[i] = (byte) sbytes[i];
            }
            return result;
        }
        private static sbyte[] Unwrap(byte[] bytes) {
            int len = bytes.Length;
            sbyte[] result = new sbyte[len];
            for(int i = 0 ; i < len ; i++) {
                result[i] = (sbyte) bytes[i];
            }
            return result;
        }
    }
}
