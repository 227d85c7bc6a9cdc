/*
 * Exposes a Java-side system policy object to .NET code by holding one instance of it and
 * forwarding each property read and write to the matching Java getter or setter. Every forwarded
 * call runs inside a try block that turns any java.lang.Throwable into whatever Wrapper.Wrap
 * returns and throws that instead, so callers see one exception path. Equality, hashing and text
 * all come from the wrapped object. The implicit conversion and IWrapper.Unwrap hand that object
 * back to code that needs the Java type. The six static constants return fixed literals instead of
 * reading anything from the wrapped instance.
 */
using System;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam {
    /// <summary>
    /// Wraps <code>com.quavavio.starteam.SystemPolicy</code>.
    /// </summary>
    public class SystemPolicy : IWrapper {
        /// <summary>
        /// Runs once before the first instance is created or any static member, including the
        /// constants below, is read, so SDKWrapper.Init has finished before any forwarded call
        /// reaches the Java side.
        /// </summary>
        static SystemPolicy()
        {
            SDKWrapper.Init();
        }

        //
        // IWrapper requirements
        //
        object IWrapper.Unwrap()
        {
            // Returns the wrapped object itself, the same reference the implicit conversion
            // yields, for code that holds only the IWrapper interface.
            return m_impl;
        }

        /// <summary>
        /// Delegates to the wrapped object, so it needs a non-null m_impl, as Equals and
        /// GetHashCode also do, since all three dereference it.
        /// </summary>
        public override string  ToString()
        {
            return m_impl.ToString();            
        }

        /// <summary>
        /// The second cast goes through the implicit operator below to reach the other wrapper's
        /// Java object. Two wrappers compare equal when their wrapped objects do, and anything that
        /// is not a SystemPolicy, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is SystemPolicy) && m_impl.Equals((com.quavavio.starteam.SystemPolicy)(SystemPolicy)obj);
        }

        /// <summary>
        /// Hashes the wrapped object, which matches Equals, so equal wrappers produce equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }

        /// <summary>
        /// Lets a wrapper be passed wherever the Java type is expected; a null wrapper converts to
        /// null rather than throwing.
        /// </summary>
        public static implicit operator com.quavavio.starteam.SystemPolicy(SystemPolicy arg) 
        {
            return arg == null ? null : arg.m_impl;
        }

        /// <summary>
        /// The single piece of instance state: every property and override reads or writes through
        /// it, and only the constructor sets it.
        /// </summary>
        private com.quavavio.starteam.SystemPolicy m_impl = null;
        /// <summary>
        /// Stores the argument as given, with no null check; Wrap is the route that turns a null
        /// Java object into a null wrapper instead.
        /// </summary>
        public SystemPolicy(com.quavavio.starteam.SystemPolicy impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Maps null to null, so a missing Java object never produces a wrapper whose members would
        /// dereference a null m_impl.
        /// </summary>
        public static  SystemPolicy Wrap(com.quavavio.starteam.SystemPolicy impl)
        {
            return impl == null ? null : new SystemPolicy(impl);
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.ALLOW_BLANK_PASSWORDS
        /// </summary>
        public static int ALLOW_BLANK_PASSWORDS
        {
        	// The constants return literals, so the try block and the Throwable handler never run
        	// here; they keep the same shape as the forwarding members below.
        	get
        	{
        		try 
        		{
        		    return 0;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.PASSWORDS_NEVER_EXPIRE
        /// </summary>
        public static int PASSWORDS_NEVER_EXPIRE
        {
        	get
        	{
        		try 
        		{
        		    // PASSWORDS_NEVER_EXPIRE, FAILED_LOGIN_NO_LIMIT and LOCKOUT_FOREVER all return
        		    // int.MaxValue, so they compare equal to each other and cannot be told apart
        		    // by value.
        		    return int.MaxValue;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.FAILED_LOGIN_NO_LIMIT
        /// </summary>
        public static int FAILED_LOGIN_NO_LIMIT
        {
        	get
        	{
        		try 
        		{
        		    return int.MaxValue;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.LOCKOUT_FOREVER
        /// </summary>
        public static int LOCKOUT_FOREVER
        {
        	get
        	{
        		try 
        		{
        		    return int.MaxValue;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.SECURITYLOG_AUTOPURGE_NEVER
        /// </summary>
        public static int SECURITYLOG_AUTOPURGE_NEVER
        {
        	get
        	{
        		try 
        		{
        		    // Returns 0, the same value as ALLOW_BLANK_PASSWORDS, so the two are also
        		    // indistinguishable by value.
        		    return 0;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.SECURITYLOG_AUTOPURGE_DEFAULT
        /// </summary>
        public static int SECURITYLOG_AUTOPURGE_DEFAULT
        {
        	get
        	{
        		try 
        		{
        		    return 180;
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
        	}
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getFailedLoginLimit
        /// </summary>
        public int FailedLoginLimit
        {
            // Each read calls the Java getter again and nothing is cached on the wrapper, so a
            // change made through another reference to the same Java object is seen at once.
            get 
        	{
        		try 
        		{
        		    return m_impl.getFailedLoginLimit();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    // Passes value through unchanged, with no range check of its own. Any
        		    // rejection comes from the Java setter as a Throwable and leaves through
        		    // Wrapper.Wrap. For example, assigning FAILED_LOGIN_NO_LIMIT sends
        		    // int.MaxValue.
        		    m_impl.setFailedLoginLimit(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getSkipOwnershipCheck
        /// </summary>
        public bool SkipOwnershipCheck
        {
            get 
        	{
        		try 
        		{
        		    return m_impl.getSkipOwnershipCheck();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    // Forwards the flag as is; reading it back calls the Java getter rather than
        		    // returning a stored copy.
        		    m_impl.setSkipOwnershipCheck(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getPasswordExpirationPeriod
        /// </summary>
        public int PasswordExpirationPeriod
        {
            get 
        	{
        		try 
        		{
        		    return m_impl.getPasswordExpirationPeriod();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    // Assigning PASSWORDS_NEVER_EXPIRE sends int.MaxValue to the Java setter
        		    // unchanged.
        		    m_impl.setPasswordExpirationPeriod(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getMinimumPasswordLength
        /// </summary>
        public int MinimumPasswordLength
        {
            get 
        	{
        		try 
        		{
        		    return m_impl.getMinimumPasswordLength();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    m_impl.setMinimumPasswordLength(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getFailedLoginLockout
        /// </summary>
        public int FailedLoginLockout
        {
            get 
        	{
        		try 
        		{
        		    return m_impl.getFailedLoginLockout();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    // Assigning LOCKOUT_FOREVER sends int.MaxValue, the same number as the other
        		    // two unlimited constants.
        		    m_impl.setFailedLoginLockout(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getNotifyByEmail
        /// </summary>
        public bool NotifyByEmail
        {
            get 
        	{
        		try 
        		{
        		    return m_impl.getNotifyByEmail();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    m_impl.setNotifyByEmail(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getSecurityLogAutoPurgeDays
        /// </summary>
        public int SecurityLogAutoPurgeDays
        {
            get 
        	{
        		try 
        		{
        		    return m_impl.getSecurityLogAutoPurgeDays();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    // The SECURITYLOG_AUTOPURGE constants arrive here as plain ints, NEVER as 0
        		    // and DEFAULT as 180, and are forwarded without change.
        		    m_impl.setSecurityLogAutoPurgeDays(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getSkipGroupPrivilegesCheck
        /// </summary>
        public bool SkipGroupPrivilegesCheck
        {
            get 
        	{
        		try 
        		{
        		    return m_impl.getSkipGroupPrivilegesCheck();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    m_impl.setSkipGroupPrivilegesCheck(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.getStrongPasswordRulesEnforced
        /// </summary>
        public bool StrongPasswordRulesEnforced
        {
            get 
        	{
        		try 
        		{
        		    return m_impl.getStrongPasswordRulesEnforced();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
            
            set 
        	{
        		try 
        		{
        		    m_impl.setStrongPasswordRulesEnforced(value);
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

        /// <summary>
        /// Wraps com.quavavio.starteam.SystemPolicy.isStrongPasswordRulesSupported
        /// </summary>
        public bool IsStrongPasswordRulesSupported
        {
            // Read-only: unlike StrongPasswordRulesEnforced it has no setter, so the value can
            // only be read from the Java object.
            get 
        	{
        		try 
        		{
        		    return m_impl.isStrongPasswordRulesSupported();
        		} 
        		catch (java.lang.Throwable exception)
        		{
        		    throw Wrapper.Wrap(exception);
        		}
            }
        }

    }
}
