namespace Elrevia.StarTeam
{
    using System;
    using com.quavavio.starteam.vts.comm;
    using Elrevia.StarTeam.Util.JSharp;
    using Throwable = java.lang.Throwable;

    /// <summary>
    /// Wraps a com.quavavio.starteam.vts.comm.EncryptionAlgorithm subclass.
    /// Use EncryptionAlgorithm.NULL, EncryptionAlgorithm.RC4,
    /// EncryptionAlgorithm.RC2_ECB, EncryptionAlgorithm.RC2_CBC, or
    /// EncryptionAlgorithm.RC2_CFB to obtain an instance of a certain
    /// subclass.  The C# definitions may be exchanged in method calls
    /// that use the Java definitions.
    /// </summary>
    public class EncryptionAlgorithm : IWrapper
    {
        /// <summary>
        /// Null only when built around a null reference; Wrap never does that.
        /// </summary>
        private com.quavavio.starteam.vts.comm.EncryptionAlgorithm m_impl = null;

        /// <exclude/>
        public EncryptionAlgorithm(com.quavavio.starteam.vts.comm.EncryptionAlgorithm impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Makes sure the Java SDK runtime is set up before any static getter below reads the Java
        /// constants.
        /// </summary>
        static EncryptionAlgorithm()
        {
            SDKWrapper.Init();
        }

        /// <exclude/>
        public static EncryptionAlgorithm Wrap(com.quavavio.starteam.vts.comm.EncryptionAlgorithm impl)
        {
            if (impl != null)
                return new EncryptionAlgorithm(impl);
            else
                return null;
        }
        /// <summary>
        /// Obtain the NULL encryption algorithm.
        /// </summary>
        public static EncryptionAlgorithm NULL
        {
            get
            {
                try
                {
                    // Each read makes a new wrapper, so compare algorithms with Equals rather than
                    // by reference.
                    return Wrap(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.NULL);
                }
                catch (Throwable e)
                {
                    // Java throwables are turned into .NET exceptions so that callers only need to
                    // catch .NET types.
                    throw Wrapper.Wrap(e);
                }
            }
        }

        /// <summary>
        /// Obtain the RC4 encryption algorithm.
        /// </summary>
        public static EncryptionAlgorithm RC4
        {
            get
            {
                try
                {
                    return Wrap(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC4);
                }
                catch (Throwable e)
                {
                    throw Wrapper.Wrap(e);
                }
            }
        }

        /// <summary>
        /// Obtain the RC2 algorithm, using electronic codebook (ECB).
        /// </summary>
        public static EncryptionAlgorithm RC2_ECB
        {
            get
            {
                try
                {
                    return Wrap(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_ECB);
                }
                catch (Throwable e)
                {
                    throw Wrapper.Wrap(e);
                }
            }
        }

        /// <summary>
        /// Obtain the RC2 algorithm, using cipher block chaining (CBC).
        /// </summary>
        public static EncryptionAlgorithm RC2_CBC
        {
            get
            {
                try
                {
                    return Wrap(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_CBC);
                }
                catch (Throwable e)
                {
                    throw Wrapper.Wrap(e);
                }
            }
        }

        /// <summary>
        /// Obtain the RC2 algorithm, using cipher feedback mode (CFB).
        /// </summary>
        public static EncryptionAlgorithm RC2_CFB
        {
            get
            {
                try
                {
                    return Wrap(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.RC2_CFB);
                }
                catch (Throwable e)
                {
                    throw Wrapper.Wrap(e);
                }
            }
        }

        /// <summary>
        /// Chooses the more secure of two encryption algorithms.
        /// </summary>
        /// <param name="algA">an encryption algorithm</param>
        /// <param name="algB">a secondary encryption algorithm</param>
        /// <returns>the one that is more secure.</returns>
        public static EncryptionAlgorithm MaxSecurity(EncryptionAlgorithm algA, EncryptionAlgorithm algB)
        {
            try
            {
                // The wrappers become Java objects through the implicit conversion, so a null
                // argument reaches the SDK as null.
                return Wrap(com.quavavio.starteam.vts.comm.EncryptionAlgorithm.maxSecurity(algA, algB));
            }
            catch (Throwable e)
            {
                throw Wrapper.Wrap(e);
            }
        }

        /// <summary>
        /// Gets the name of the encryption algorithm.
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    return m_impl.getName();
                }
                catch (Throwable e)
                {
                    throw Wrapper.Wrap(e);
                }
            }
        }

        /// <summary>
        /// Gets the display name of the encryption algorithm.
        /// </summary>
        public string DisplayName
        {
            get
            {
                try
                {
                    return m_impl.getDisplayName();
                }
                catch (Throwable e)
                {
                    throw Wrapper.Wrap(e);
                }
            }
        }

		#region IWrapper Members

		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		#endregion

		/// <exclude/>
        public static implicit operator com.quavavio.starteam.vts.comm.EncryptionAlgorithm(EncryptionAlgorithm arg)
        {
            // A null wrapper converts to a null Java reference.
            return (arg == null) ? null : arg.m_impl;
        }

		/// <summary>Returns a string representation of this algorithm.</summary>
		public override string ToString()
		{
			return m_impl.ToString();
		}
		
		/// <summary>Compares this algorithm to the specified object.</summary>
		public override bool Equals(object obj)
		{
			EncryptionAlgorithm other = obj as EncryptionAlgorithm;
			// Equality is that of the Java object, which is why wrappers from separate getter
			// calls compare equal.
			return (other == null) ? false : m_impl.Equals((com.quavavio.starteam.vts.comm.EncryptionAlgorithm)other);
		}

		/// <summary>Returns the hash code for this algorithm.</summary>
		public override int GetHashCode()
		{
			// Follows the Java hash so that it agrees with Equals.
			return m_impl.GetHashCode();
		}
	}
}
