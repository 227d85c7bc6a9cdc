/*
 * Stores an IPv4 address range as two packed ints together with the encryption algorithm that the
 * range requires. Addresses go in and out as dotted text: parseIP packs the four numbers into an
 * int with the first number in the high byte, and getAddress unpacks it. read builds an instance
 * through the private constructor and readGuts. readGuts takes fields in the order writeGuts
 * writes them: a spacer int, the minimum, the maximum and an algorithm ID. getAlg and getAlgID
 * translate between those IDs and the EncryptionAlgorithm instances.
 */
using System;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using com.quavavio.starteam;
using com.ms.vjsharp.lang;
namespace com.quavavio.starteam
{
    public partial class IPRange 
    {
        private int m_min;
        private int m_max;
        private EncryptionAlgorithm m_alg;
        
        /// <summary>
        /// Leaves all three fields at their defaults; read relies on readGuts to fill them.
        /// </summary>
        private IPRange()
        {
        }
        
        public IPRange(string min, string max, EncryptionAlgorithm required)
        {
            // The algorithm is set first, so a null algorithm is reported before either address is
            // parsed.
            setAlgorithm(required);
            setMinIP(min);
            setMaxIP(max);
        }
        
        public virtual string getMinIP()
        {
            return getAddress(m_min);
        }
        
        public virtual void  setMinIP(string ip)
        {
            m_min = parseIP(ip);
        }
        
        public virtual string getMaxIP()
        {
            return getAddress(m_max);
        }
        
        public virtual void  setMaxIP(string ip)
        {
            m_max = parseIP(ip);
        }
        
        public virtual EncryptionAlgorithm getAlgorithm()
        {
            return m_alg;
        }
        
        public virtual void  setAlgorithm(EncryptionAlgorithm algorithm)
        {
            if (algorithm == null)
            {
                Assert.nullArgument("EncryptionAlgorithm");
            }
            m_alg = algorithm;
        }

        internal static IPRange read(Command cmd)
        {
            IPRange result = new IPRange();
            result.readGuts(cmd);
            return result;
        }

		internal virtual void readGuts(Command cmd)
		{
			// Discards the spacer that writeGuts writes as -1; reading it keeps min, max and
			// algorithm aligned.
			cmd.readInt();
			m_min = cmd.readInt();
			m_max = cmd.readInt();
			m_alg = getAlg(cmd.readInt());
		}
        
        internal virtual void  writeGuts(Command cmd)
        {
            cmd.writeInt(-1); // Spacer for future.
            cmd.writeInt(m_min);
            cmd.writeInt(m_max);
            cmd.writeInt(getAlgID(m_alg));
        }
        
        /// <summary>
        /// IDs 0 to 4 must stay paired exactly as in getAlgID, because only the ID travels in the
        /// Command stream; any other ID goes to Assert.internalError.
        /// </summary>
        private EncryptionAlgorithm getAlg(int id)
        {
            switch (id)
            {
				case 0:
					return EncryptionAlgorithm.NULL;
				case 1:
					return EncryptionAlgorithm.RC4;
				case 2:
					return EncryptionAlgorithm.RC2_ECB;
				case 3:
					return EncryptionAlgorithm.RC2_CBC;
				case 4:
					return EncryptionAlgorithm.RC2_CFB;
            }
            Assert.internalError("IPRange.EncryptionAlgorithm(), id=" + id);
            return null; // Compiler hack.
        }
        
        private int getAlgID(EncryptionAlgorithm alg)
        {
            // Compared by reference, so only these exact static instances map to an ID.
            if ((System.Object)alg == (System.Object)EncryptionAlgorithm.NULL)
            {
                return 0;
            }
            else if ((System.Object)alg == (System.Object)EncryptionAlgorithm.RC4)
            {
                return 1;
            }
            else if ((System.Object)alg == (System.Object)EncryptionAlgorithm.RC2_ECB)
            {
                return 2;
            }
            else if ((System.Object)alg == (System.Object)EncryptionAlgorithm.RC2_CBC)
            {
                return 3;
            }
            else if ((System.Object)alg == (System.Object)EncryptionAlgorithm.RC2_CFB)
            {
                return 4;
            }
            Assert.internalError("IPRange.getAlgID(), alg=" + alg);
            return - 1;
        }
        
        /// <summary>
        /// Dotted IPv4 text, the first number in the high byte: 10.0.0.1 is 0x0A000001.
        /// </summary>
        private static int parseIP(string ip)
        {
            if (ip == null)
            {
                Assert.nullArgument("String");
            }
            // Only the whole string is trimmed, so a part such as " 1", or an empty part from
            // "10..0.1", fails TryParse below.
            string[] parts = ip.Trim().Split('.');
            if (parts.Length != 4)
            {
                throw new java.lang.IllegalArgumentException(ip);
            }
            int result = 0;
            for (int i = 0; i < 4; i++)
            {
                int part;
                // NumberStyles.None rejects signs and spaces, so "-1" and "+1" fail, and so does a
                // digit string too large for int; values from 256 up fail the > 255 test.
                if (!int.TryParse(parts[i], System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out part) || part > 255)
                {
                    throw new java.lang.IllegalArgumentException(ip);
                }
                result = (result << 8) | part;
            }
            return result;
        }
        
        private static string getAddress(int ip)
        {
            return ((ip >> 24) & 0xFF) + "." + ((ip >> 16) & 0xFF) + "." + ((ip >> 8) & 0xFF) + "." + (ip & 0xFF);
        }
        
        public override string ToString()
        {
            return "[" + getMinIP() + " to " + getMaxIP() + " requires: " + m_alg + "]";
        }
        
        protected internal virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
