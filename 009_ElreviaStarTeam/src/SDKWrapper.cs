using System;
using System.Collections;
using System.Reflection;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam {

    /// <summary>
    /// Sets up the wrapper runtime for the SDK: registers the factory that finds, for an SDK
    /// object, the .NET wrapper class of the same name, so that <see cref="Wrapper.Wrap(object)"/>
    /// hands back Elrevia.StarTeam objects (and the SDK's exceptions as their .NET wrappers).
    /// Every wrapper class calls <see cref="Init"/> from its static constructor; only the first
    /// call does the work.
    /// </summary>
    public class SDKWrapper : Wrapper {

        private static bool m_initialized = false;
        private static object m_lock = new object();

        /// <summary>SDK namespaces and the wrapper namespaces that mirror them.</summary>
        private static readonly string[][] NAMESPACES = new string[][] {
            new string[] { "com.quavavio.starteam", "Elrevia.StarTeam" },
            new string[] { "com.quavavio.util", "Elrevia.StarTeam.Util" },
            new string[] { "com.quavavio.diff", "Elrevia.StarTeam.Diff" },
            new string[] { "com.elrevia.starteam.xml", "Elrevia.StarTeam.Xml" },
        };

        private SDKWrapper() {
        }

        public static void Init() {
            lock(m_lock) {
                if(m_initialized) {
                    return;
                }
                m_initialized = true;
                RegisterCustomWrapperFactory(new Factory());
            }
        }

        /// <summary>
        /// Maps an SDK type to the wrapper type of the same name in the mirrored namespace. The
        /// wrapper must be an IWrapper; Wrapper checks that it has a constructor taking the SDK type.
        /// </summary>
        private class Factory : IWrapperFactory {

            private Hashtable m_cache = Hashtable.Synchronized(new Hashtable());

            public System.Type GetWrapperForType(System.Type t) {
                if(t == null || t.Namespace == null) {
                    return null;
                }
                if(m_cache.ContainsKey(t)) {
                    return (System.Type) m_cache[t];
                }
                System.Type result = null;
                foreach(string[] ns in NAMESPACES) {
                    if(t.Namespace == ns[0]) {
                        string name = ns[1] + t.FullName.Substring(ns[0].Length);
                        System.Type candidate = typeof(SDKWrapper).Assembly.GetType(name.Replace('+', '.'), false);
                        if(candidate == null) {
                            candidate = typeof(SDKWrapper).Assembly.GetType(name, false);
                        }
                        if(candidate != null && typeof(IWrapper).IsAssignableFrom(candidate)) {
                            result = candidate;
                        }
                        break;
                    }
                }
                m_cache[t] = result;
                return result;
            }
        }
    }
}
