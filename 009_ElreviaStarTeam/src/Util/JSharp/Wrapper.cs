/*
 * Converts values that cross between the java.* library types and .NET types. Wrap maps toward
 * .NET: IWrapper objects pass through, boxed Java primitives become .NET primitives, registered
 * IWrapperFactory wrappers are tried next, then stream adaptation and the Translation registry,
 * and anything else comes back unchanged. Unwrap maps toward Java in the mirror order and has no
 * factory step. Factory results are cached per type in m_customConstructors, and the static
 * constructor fills the primitive table once.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Elrevia.StarTeam.Util.JSharp {
    using Type = System.Type;
    
    public class Wrapper {
        
        // Registered wrappers:
        
        private static Hashtable m_primitives = new Hashtable();
        /// <summary>
        /// Factories in lookup order; RegisterCustomWrapperFactory inserts at the front, so the
        /// most recently registered factory is asked first.
        /// </summary>
        private static ArrayList m_customWrappers = new ArrayList();
        
        // Wrapup:

        private static ConstructorInfo NULL_CONSTRUCTOR = new object().GetType().GetConstructors()[0];
        /// <summary>
        /// Caches the wrapping constructor for each source type. A type with no wrapper maps to
        /// NULL_CONSTRUCTOR, the constructor of object used only as a miss marker, so the factories
        /// are not asked again.
        /// </summary>
        private static Hashtable m_customConstructors = new Hashtable();

        /// <summary>
        /// For rethrowing: a library throwable comes back as its .NET exception wrapper, or as
        /// itself when it has none.
        /// </summary>
        public static System.Exception Wrap(java.lang.Throwable arg) {
            // A Throwable is already a System.Exception, so when no conversion produces another
            // exception it is returned as it is.
            System.Exception result = Wrap((object) arg) as System.Exception;
            return (result != null) ? result : arg;
        }

        public static object Wrap(object arg) {
            if(arg == null) {
                return null;
            }
            // An existing wrapper is returned as it is, not wrapped a second time.
            IWrapper wrapper = arg as IWrapper;
            if(wrapper != null) {
                return wrapper;
            }
            object result;
            // A .NET primitive also passes IsPrimitive but matches no Java type in
            // JavaObjectToNetPrimitive, which then returns null and lets the later steps run.
            if((result = JavaObjectToNetPrimitive(arg)) != null) {
                return result;
            }
            if((result = CustomWrap(arg)) != null) {
                return result;
            }
            if((result = Adapt(arg)) != null) {
                return result;
            }
            return arg;
        }

        public static object Unwrap(object arg) {
            IWrapper wrapper = arg as IWrapper;
            if(wrapper != null) {
                // Unwrap returns the object an IWrapper holds, not the wrapper itself.
                return wrapper.Unwrap();
            }
            object result;
            if((result = NetPrimitiveToJavaObject(arg)) != null) {
                return result;
            }
            // Unlike Wrap, Unwrap consults no custom factory.
            if((result = Adapt(arg)) != null) {
                return result;
            }
            return arg;
        }

        /// <summary>
        /// Both the .NET and the Java forms are registered because IsPrimitive serves both
        /// directions; only these exact runtime types count, and any other type, derived or not, is
        /// not treated as a primitive.
        /// </summary>
        static Wrapper() {

            // Populate m_primitives:
 
            m_primitives.Add(typeof(string), true);
            m_primitives.Add(typeof(int), true);
            m_primitives.Add(typeof(long), true);
            m_primitives.Add(typeof(short), true);
            m_primitives.Add(typeof(double), true);
            m_primitives.Add(typeof(bool), true);
            m_primitives.Add(typeof(byte), true);
            m_primitives.Add(typeof(char), true);

            m_primitives.Add(typeof(java.lang.Integer), true);
            m_primitives.Add(typeof(java.lang.Long), true);
            m_primitives.Add(typeof(java.lang.Short), true);
            m_primitives.Add(typeof(java.lang.Double), true);
            m_primitives.Add(typeof(java.lang.Boolean), true);
            m_primitives.Add(typeof(java.lang.Byte), true);
            m_primitives.Add(typeof(java.lang.Character), true);
        }

        protected static void RegisterCustomWrapperFactory(IWrapperFactory f) {
            m_customWrappers.Insert(0, f);
        }
        
        protected Wrapper() {
        }

        // -- Utility functions: ---------------------------------------------

        private static /* inline */ bool IsPrimitive(object arg) {
            if(arg == null) {
                return false;
            }
            // Matches by exact runtime type through the table, not by inheritance.
            if(m_primitives.ContainsKey(arg.GetType())) {
                return true;
            }
            return false;
        }
        
        private static object NetPrimitiveToJavaObject(object arg) {

            if(!IsPrimitive(arg)) {
                return null;
            }
            // Strings need no conversion and are returned as they are.
            string strArg = arg as string;
            if(strArg != null) {
                return strArg;
            }
            if(arg is int) {
                return new java.lang.Integer((int) arg);
            }
            if(arg is long) {
                return new java.lang.Long((long) arg);
            }
            if(arg is double) {
                return new java.lang.Double((double) arg);
            }
            if(arg is bool) {
                return new java.lang.Boolean((bool) arg);
            }
            if(arg is short) {
                return new java.lang.Short((short) arg);
            }
            if(arg is byte) {
                // The byte is reinterpreted as a signed value: 200 becomes a java.lang.Byte
                // holding -56, and JavaObjectToNetPrimitive turns it back into 200.
                return new java.lang.Byte((sbyte) (byte) arg);
            }
            if(arg is sbyte) {
                return new java.lang.Byte((sbyte) arg);
            }
            if(arg is char) {
                return new java.lang.Character((char) arg);
            }
            return null;
        }

        private static object JavaObjectToNetPrimitive(object arg) {
            
            if(!IsPrimitive(arg)) {
                return null;
            }
            string strArg = arg as string;
            if(strArg != null) {
                return strArg;
            }
            java.lang.Integer intArg = arg as java.lang.Integer;
            if(intArg != null) {
                return intArg.intValue();
            }
            java.lang.Long longArg = arg as java.lang.Long;
            if(longArg != null) {
                return longArg.longValue();
            }
            java.lang.Double doubleArg = arg as java.lang.Double;
            if(doubleArg != null) {
                return doubleArg.doubleValue();
            }
            java.lang.Boolean booleanArg = arg as java.lang.Boolean;
            if(booleanArg != null) {
                return booleanArg.booleanValue();
            }
            java.lang.Short shortArg = arg as java.lang.Short;
            if(shortArg != null) {
                return shortArg.shortValue();
            }
            java.lang.Byte byteArg = arg as java.lang.Byte;
            if(byteArg != null) {
                return (byte) byteArg.byteValue();
            }
            java.lang.Character charArg = arg as java.lang.Character;
            if(charArg != null) {
                return charArg.charValue();
            }
            return null;
        }
        /// <summary>
        /// Perform adaptation on a .NET object.
        /// </summary>
        private static object Adapt(object arg) {

            // -- Check stream-type objects first:

            object adapted = AdaptStream(arg);
            // Streams are tried first, so they never reach a Translation lookup.
            if(adapted != null) {
                return adapted;
            }

            // -- Check for a registered Translation:

            if(arg == null) {
                // AdaptStream already handles null; this check guards the GetType call below.
                return null;
            }
            // Looks up by runtime type, so a registered base type can match through the hierarchy
            // pass in Translation.Find.
            Translation trans = Translation.FromType(arg.GetType());
            if(trans != null) {
                return trans.Apply(arg);
            }
            return null;
        }

        private static object AdaptStream(object arg) {
            System.IO.Stream stream = arg as System.IO.Stream;
            if(stream != null) {
                // A writable stream becomes a java.io.OutputStream even if it can also read, and
                // any other stream, readable or not, becomes a java.io.InputStream; a read-write
                // FileStream therefore comes back as an OutputStream.
                if(stream.CanWrite) {
                    return (java.io.OutputStream) new OutputStreamAdapter(stream);
                }
                return (java.io.InputStream) new InputStreamAdapter(stream);
            }
            return null;
        }


        private static object CustomWrap(object arg) {
            // arg is not null here, because Wrap returns early on null.
            ConstructorInfo c = GetConstructorInfo(arg.GetType());
            if(c != null) {
                object[] args = new object[1];
                args[0] = arg;
                return c.Invoke(args);
            }
            return null;
        }

        private static ConstructorInfo GetConstructorInfo(Type t) {

            // A missing entry reads as null and triggers one search for the type; the marker
            // stored afterwards stops repeat searches.
            ConstructorInfo result = (ConstructorInfo) m_customConstructors[t];
            if(result == null) {

                result = FindConstructorInfo(t);
                if(result == null) {
                    result = NULL_CONSTRUCTOR;
                }
                m_customConstructors[t] = result;
            }
            if(result == NULL_CONSTRUCTOR) {
                return null;
            }
            return result;
        }

        private static ConstructorInfo FindConstructorInfo(Type t) {

            foreach(IWrapperFactory f in m_customWrappers) {
                ConstructorInfo result = FindConstructorInfo(f, t);
                if(result != null) {
                    return result;
                }
            }

            // If no factory knows the exact type, the search walks up the base classes, so a type
            // derived from a registered one is wrapped with the base type's wrapper constructor.
            Type baseType = t.BaseType;
            if((baseType != null) && (baseType != t)) {
                return FindConstructorInfo(baseType);
            }
            return null;
        }

        private static ConstructorInfo FindConstructorInfo(IWrapperFactory f, Type t) {

            Type wrapper = f.GetWrapperForType(t);
            if(wrapper == null) {
                return null;
            }

            ConstructorInfo[] ci = wrapper.GetConstructors();
            if(ci != null) {
                foreach(ConstructorInfo c in ci) {
                    ParameterInfo[] param = c.GetParameters();
                    // The wrapper must have a constructor taking exactly type t, as
                    // IWrapperFactory requires; a wrapper without one counts as no match.
                    if((param != null) && (param.Length == 1) && (param[0].ParameterType == t)) {
                        return c;
                    }
                }
            }
            return null;
        }
    }
}
