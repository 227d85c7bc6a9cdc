/*
 * Builds a 16-byte identifier from the local host's address and the clock, reads it back from hex
 * text, prints it in hex, and compares instances by byte content. A new instance holds zeros until
 * create fills it; create draws each time value from getTick and stores it with fillFrom. getTick
 * works on the static _lastTick under _tickLock, so readings taken by any instance never repeat
 * the one before. canonicalFormat caches its text in m_stringRep, which create and every
 * constructor set back to null.
 */
using System;

using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavavio.util
{
    /// <summary> Generates and remembers a unique ID.
    /// </summary>
    public class GUID
    {
        /// <summary>
        /// Returns the backing array itself, so writing to it changes this GUID; Equals reads the
        /// other instance's bytes through here.
        /// </summary>
        public virtual sbyte[] getData()
        {
            return m_data;
        }

        private sbyte[] m_data;

        //---------- GUID STUFF ------------------

        // The last clock tick a GUID was generated at.
        private static long _lastTick;

        // Guards _lastTick across all instances.
        private static readonly Object _tickLock = new Object();

        /// <summary>
        /// Holds canonicalFormat's text once built; null means it must be rebuilt.
        /// </summary>
        private String m_stringRep;

        // Waits until the clock has moved on from the last tick used,
        // so that successive calls return distinct time values.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private long getTick()
        {
            // Spins on the clock until the milliseconds move past the last value handed out, so
            // two calls in the same millisecond get different results; a call can block for about
            // a millisecond.
            lock (_tickLock)
            {
                long j = _lastTick;
                while (j == _lastTick)
                {
                    j = java.lang.System.currentTimeMillis();
                }
                _lastTick = j;

                return _lastTick;
            }
        }

        /// <summary>
        /// Writes val as 8 bytes, least significant first, at pos..pos+7, so pos must be at most 8.
        /// For example val 0x0102 gives 0x02 at pos, 0x01 at pos+1 and zeros after.
        /// </summary>
        private void fillFrom(int pos, long val)
        {
            int shift = 0;
            for (int i = 0; i < 8; i++)
            {
                m_data[pos + i] = (sbyte) ((val >> shift) & 0xff);
                shift += 8;
            }
        }

        //------------------- PUBLIC METHODS -------------------------

        public virtual void create()
        {
            GUID tryNew = this;
            sbyte[] ip = null;
            try
            {
                java.net.InetAddress ia = java.net.InetAddress.getLocalHost();
                ip = ia.getAddress();
                for (int i = 0; i < 4; i++)
                    tryNew.m_data[i] = ip[i];
                // The second fill starts at 8 and overwrites bytes 8..11 of the first tick,
                // leaving the address in 0..3, the first tick's low four bytes in 4..7 and the
                // second tick in 8..15.
                tryNew.fillFrom(4, tryNew.getTick());
                tryNew.fillFrom(8, tryNew.getTick());
            }
            // without a network connection the local host may be unknown
            catch (java.net.UnknownHostException)
            {
                // fall back to the clock alone
                tryNew.fillFrom(0, tryNew.getTick());
                // Without an address, two ticks fill 0..7 and 8..15.
                tryNew.fillFrom(8, tryNew.getTick());
            }

            // Drops the cached text so canonicalFormat shows the new bytes.
            m_stringRep = null;
        }

        public GUID()
        {
            GUID tryNew = this;

            // All 16 bytes start at zero; call create to give the instance a generated value.
            m_data = new sbyte[16];

            for (int i = 0; i < 16; i++)
            {
                tryNew.m_data[i] = 0;
            }

            m_stringRep = null;
        }

        public GUID(sbyte[] source)
        {
            m_data = new sbyte[16];

            if (source.Length != 16)
            {
                String errmsg = ResIDs.GUID_SIZE_MUST_BE_16_FMT;
                Object[] errargs = { new java.lang.Integer(source.Length) };
                throw new java.lang.IllegalArgumentException(Res.formatKey(errmsg, errargs));
            }
            // Keeps the caller's array rather than the one allocated above, so later writes to
            // source show through.
            m_data = source;
            m_stringRep = null;
        }

        public GUID(String spec)
        {
            m_data = new sbyte[16];

            if (StringImpl.length(spec) == 36)
            {
                // Reads the dashed 8-4-4-4-12 form, taking the first three groups byte-reversed,
                // matching canonicalFormat: byte 0 comes from characters 6-7 and byte 3 from
                // characters 0-1.
                int[] posLookup = { 6, 4, 2, 0, 11, 9, 16, 14, 19, 21, 24, 26, 28, 30, 32, 34 };
                for (int i = 0; i < 16; i++)
                {
                    int pos = posLookup[i];
                    m_data[i] = (sbyte) (java.lang.Integer.parseInt(StringImpl.substring(spec, pos, pos + 2), 16) & 0xff);
                }
            }
            else
            {
                // Any other length is read as plain hex pairs in stored order, so a 32-character
                // string fills all 16 bytes.
                for (int i = 0; i < StringImpl.length(spec); i += 2)
                {
                    m_data[i / 2] =
                        (sbyte) (java.lang.Integer.parseInt(StringImpl.substring(spec, i, i + 2), 16) & 0xff);
                }
            }

            m_stringRep = null;
        }

        public virtual String byteString()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            for (int i = 0; i < 16; i++)
            {
                // Masking turns a signed byte into 0..255: -1 becomes 255, printed "ff", and 5 is
                // padded to "05".
                int oc = m_data[i] & 0xff;
                String hex = java.lang.Integer.toHexString(oc);
                if (oc < 16) sb.append("0");
                sb.append(hex);
            }
            return sb.ToString();
        }

        public override bool Equals(Object o)
        {
            if (o == null || !(o is GUID))
            {
                return false;
            }
            bool equal = true;
            sbyte[] compareTo = ((GUID) o).getData();
            for (int i = 0; i < 16 && equal != false; i++)
            {
                if (m_data[i] != compareTo[i])
                {
                    equal = false;
                }
            }
            return equal;
        }

        public override int GetHashCode()
        {
            int h = 0;
            for (int i = 0; i < 16; i++)
            {
                // Adds each byte signed, so -1 lowers the sum; equal bytes always give equal
                // hashes, which keeps this consistent with Equals.
                h = h * 37 + m_data[i];
            }
            return h;
        }

        /// <returns> the standard format for a printed GUID string.
        /// </returns>
        public virtual String canonicalFormat()
        {
            if (m_stringRep == null)
            {
                // Extra contains the order of hex values as they need to be
                // formatted: the first 32 bit word and the two following
                // 16 bit words are written little endian.
                int[] extra = { 3, 2, 1, 0, 5, 4, 7, 6, 8, 9, 10, 11, 12, 13, 14, 15 };

                java.lang.StringBuffer sb = new java.lang.StringBuffer();
                for (int i = 0; i < 16; i++)
                {
                    int oc = m_data[extra[i]] & 0xff;
                    String hex = java.lang.Integer.toHexString(oc);
                    if (oc < 16) sb.append("0");
                    sb.append(hex);
                    // Only after output bytes 3, 5, 7 and 9 does control fall through to the
                    // hyphen, producing the 8-4-4-4-12 grouping; other bytes continue.
                    switch (i)
                    {
                        case 3:
                            break;
                        case 5:
                            break;
                        case 7:
                            break;
                        case 9:
                            break;

                        default:
                            continue;
                    }
                    sb.append("-");
                }
                m_stringRep = StringImpl.toLowerCase(sb.ToString());
            }

            return m_stringRep;
        }

        public override String ToString()
        {
            return canonicalFormat();
        }

        public virtual String debugDump()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append("{GUID: ");
            sb.append(ToString());
            sb.append("}");

            // Upper-cases the whole text, label included.
            return StringImpl.toUpperCase(sb.ToString());
        }
    }
}
//+ End of file
