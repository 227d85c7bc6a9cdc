/*
 * Holds revision numbers as static short constants and forwards three static queries to the Java
 * class of the same name. Each member runs inside a try block that turns any java.lang.Throwable
 * into whatever Wrapper.Wrap returns and throws it. An instance only wraps a Java object for
 * equality, hashing, text and conversion back through IWrapper.Unwrap or the implicit operator.
 * None of the constants or static queries touch an instance. Several constants share a value, so a
 * revision number cannot always be mapped back to a single name.
 */
using System;
using com.quavavio.starteam.vts.comm;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam {
    /// <summary>
    /// Wraps <code>com.quavavio.starteam.vts.comm.SystemRevisionNumbers</code>.
    /// </summary>
    public class SystemRevisionNumbers : IWrapper {
        /// <summary>
        /// Guarantees SDKWrapper.Init has run before any constant or static query below is first
        /// used, since C# runs a static constructor before the first static member access.
        /// </summary>
        static SystemRevisionNumbers()
        {
            SDKWrapper.Init();
        }

        //
        // IWrapper requirements
        //
        object IWrapper.Unwrap()
        {
            // Returns the wrapped Java object itself, the same reference the implicit conversion
            // gives.
            return m_impl;
        }

        /// <summary>
        /// Delegates to the wrapped object; this and the two overrides below dereference m_impl, so
        /// they need it to be non-null.
        /// </summary>
        public override string  ToString()
        {
            return m_impl.ToString();            
        }

        public override bool Equals(object obj)
        {
            // The inner cast checks the type and the outer one goes through the implicit operator;
            // the result is the Java object's equals on the two wrapped values, and null or any
            // other type gives false.
            return (obj is SystemRevisionNumbers) && m_impl.Equals((com.quavavio.starteam.vts.comm.SystemRevisionNumbers)(SystemRevisionNumbers)obj);
        }

        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }

        /// <summary>
        /// A null wrapper converts to null, so the conversion itself never throws.
        /// </summary>
        public static implicit operator com.quavavio.starteam.vts.comm.SystemRevisionNumbers(SystemRevisionNumbers arg) 
        {
            return arg == null ? null : arg.m_impl;
        }

        private com.quavavio.starteam.vts.comm.SystemRevisionNumbers m_impl = null;
        /// <summary>
        /// Internal, and the class has no Wrap method, so only code in this assembly can create
        /// instances; the argument is stored without a null check.
        /// </summary>
        internal SystemRevisionNumbers(com.quavavio.starteam.vts.comm.SystemRevisionNumbers impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_42
        /// </summary>
        public static short REV_42
        {
        	// Each constant is a literal that fits in a short and is returned directly, so the
        	// handler below cannot be reached.
        	get
        	{
        		try 
        		{
        		    return 63;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_SECURE_COMMANDS
        /// </summary>
        public static short REV_SECURE_COMMANDS
        {
        	get
        	{
        		try 
        		{
        		    return 66;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_PORTABLE_VTS
        /// </summary>
        public static short REV_PORTABLE_VTS
        {
        	get
        	{
        		try 
        		{
        		    return 67;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_SHUTDOWN_SUPPORTED
        /// </summary>
        public static short REV_SHUTDOWN_SUPPORTED
        {
        	get
        	{
        		try 
        		{
        		    // The values never decrease in declaration order but are not all distinct: 68,
        		    // 72 and 80 each appear twice.
        		    return 68;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_IDARRAY_STREAMED_AS_INTARRAY
        /// </summary>
        public static short REV_IDARRAY_STREAMED_AS_INTARRAY
        {
        	get
        	{
        		try 
        		{
        		    // Returns 68, the same as REV_SHUTDOWN_SUPPORTED, so a test for equality with
        		    // one also matches the other.
        		    return 68;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_MOVE_FOLDER_DELETE_ABANDONS_VIEWS
        /// </summary>
        public static short REV_MOVE_FOLDER_DELETE_ABANDONS_VIEWS
        {
        	get
        	{
        		try 
        		{
        		    return 69;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_SHARE_FLAGS_ADDED
        /// </summary>
        public static short REV_SHARE_FLAGS_ADDED
        {
        	get
        	{
        		try 
        		{
        		    return 71;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_PROTOCOL_TCPIPXML_SUPPORTED
        /// </summary>
        public static short REV_PROTOCOL_TCPIPXML_SUPPORTED
        {
        	get
        	{
        		try 
        		{
        		    return 72;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_FALCON_ADDED_CLIENT_PROPS
        /// </summary>
        public static short REV_FALCON_ADDED_CLIENT_PROPS
        {
        	get
        	{
        		try 
        		{
        		    // Equal to REV_PROTOCOL_TCPIPXML_SUPPORTED, both 72.
        		    return 72;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_SERVER_LICENSE_INFO_SUPPORTED
        /// </summary>
        public static short REV_SERVER_LICENSE_INFO_SUPPORTED
        {
        	get
        	{
        		try 
        		{
        		    return 73;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_GET_SERVER_LOCK
        /// </summary>
        public static short REV_GET_SERVER_LOCK
        {
        	get
        	{
        		try 
        		{
        		    return 76;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_REPLICATION_SUPPORT
        /// </summary>
        public static short REV_REPLICATION_SUPPORT
        {
        	get
        	{
        		try 
        		{
        		    return 79;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_CLIENT_STATUS
        /// </summary>
        public static short REV_CLIENT_STATUS
        {
        	get
        	{
        		try 
        		{
        		    return 80;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_FIRST_5_2_BUILD
        /// </summary>
        public static short REV_FIRST_5_2_BUILD
        {
        	get
        	{
        		try 
        		{
        		    // Equal to REV_CLIENT_STATUS, both 80.
        		    return 80;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_CORRECTED_REF_MODIFIED_TIME
        /// </summary>
        public static short REV_CORRECTED_REF_MODIFIED_TIME
        {
        	get
        	{
        		try 
        		{
        		    return 82;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_MODIFIED_CREATE_LINK
        /// </summary>
        public static short REV_MODIFIED_CREATE_LINK
        {
        	get
        	{
        		try 
        		{
        		    return 83;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_CONCURRENT_LICENSES_SUPPORTED
        /// </summary>
        public static short REV_CONCURRENT_LICENSES_SUPPORTED
        {
        	get
        	{
        		try 
        		{
        		    return 84;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.REV_FORWARD_COMPATIBILITY
        /// </summary>
        public static short REV_FORWARD_COMPATIBILITY
        {
        	get
        	{
        		try 
        		{
        		    // At 100 this is the largest constant here, 16 above
        		    // REV_CONCURRENT_LICENSES_SUPPORTED at 84.
        		    return 100;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus
        /// </summary>
        public static bool IsClientManagedStatus(short nRevisionLevel)
        {
            try 
            {
            	// Forwards the level to the Java static method and returns its answer unchanged;
            	// the wrapper does no comparison of its own.
            	return com.quavavio.starteam.vts.comm.SystemRevisionNumbers.isClientManagedStatus(
                    nRevisionLevel
            	);
            } 
            catch (java.lang.Throwable exception)
            {
                throw Wrapper.Wrap(exception);
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.equalOrGreater
        /// </summary>
        public static bool EqualOrGreater(short serverRev, String serverDot, short revisionLevel, String dotRevision)
        {
            try 
            {
            	// Passes both revision pairs in the order they arrive, the server's level and dot
            	// string first, then the level and dot string to test; the string arguments go
            	// through with no null check here.
            	return com.quavavio.starteam.vts.comm.SystemRevisionNumbers.equalOrGreater(
                    serverRev, serverDot, revisionLevel, dotRevision
            	);
            } 
            catch (java.lang.Throwable exception)
            {
                throw Wrapper.Wrap(exception);
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.vts.comm.SystemRevisionNumbers.getSupportedRevs
        /// </summary>
        public static short[] SupportedRevs
        {
        	get
        	{
        		try 
        		{
        		    // Calls the Java method on every read and returns the array it gives; the
        		    // wrapper builds no array of its own and keeps none between reads.
        		    return com.quavavio.starteam.vts.comm.SystemRevisionNumbers.getSupportedRevs();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

    }
}
