/*
 * Keeps a process-wide registry of conversions from one type to another, built by reflecting over
 * adapter classes. RegisterAdapter adds entries for each single-argument constructor, paired with
 * each interface the adapter implements and with each public static method that takes the adapter.
 * Apply runs the constructor and, for operator entries, the method as well. FromType and ToType
 * answer lookups by source or target type and cache the first match, or a miss, per type; Find
 * does the actual search.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Elrevia.StarTeam.Util.JSharp {
    using Type = System.Type;

    public abstract class Translation {

        /// <summary>
        /// All entries in registration order; FromType and ToType take the first match, so earlier
        /// registrations win.
        /// </summary>
        private static ArrayList         m_translations     = new ArrayList();
        /// <summary>
        /// Per-type caches for FromType and ToType. A miss is stored as NULL_TRANSLATION so the
        /// search is not repeated, and RegisterAdapter does not clear these caches.
        /// </summary>
        private static Hashtable         m_fromTranslations = new Hashtable();
        private static Hashtable         m_toTranslations   = new Hashtable();

        /// <summary>
        /// Marker for a cached miss; it is never applied, and lookups turn it into null.
        /// </summary>
        private static Translation NULL_TRANSLATION = new ConversionOperator(null, null, null, null, null);

        private Type m_from    = null;
        private Type m_to      = null;
        private Type m_adapter = null;

        private class SupportedInterface : Translation {

            private ConstructorInfo m_constructor = null;

            public SupportedInterface(Type adapter, Type from, ConstructorInfo c, Type to) : base(from, to, adapter) {
                m_constructor = c;
            }

            /// <summary>
            /// Invokes the adapter's constructor on arg, so the result is the adapter instance
            /// itself, used through the interface To.
            /// </summary>
            public override object Apply(object arg) {
                object[] args = new object[1];
                args[0] = arg;
                return m_constructor.Invoke(args);
            }
        }
        private class ConversionOperator : Translation {

            private ConstructorInfo m_constructor = null;
            private MethodInfo      m_method = null;

            public ConversionOperator(Type adapter, Type from, ConstructorInfo c, Type to, MethodInfo m) : base(from, to, adapter) {
                m_constructor = c;
                m_method = m;
            }

            /// <summary>
            /// Works in two steps: build the adapter from arg, then pass the adapter to the static
            /// method. For InputStreamAdapter, a System.IO.Stream goes through the Stream
            /// constructor and then through the operator returning java.io.InputStream.
            /// </summary>
            public override object Apply(object arg) {
                object[] args = new object[1];
                args[0] = arg;
                object result = m_constructor.Invoke(args);
                args[0] = result;
                return m_method.Invoke(null, args);
            }
        }

        private Translation(Type from, Type to, Type adapter) {
            m_from    = from;
            m_to      = to;
            m_adapter = adapter;
        }

        public Type From {
            get {
                return m_from;
            }
        }
        public Type To {
            get {
                return m_to;
            }
        }
        public Type Adapter {
            get {
                return m_adapter;
            }
        }

        public abstract object Apply(object arg);

        public static Translation FromType(Type t) {
            if(t == null) {
                throw new ArgumentNullException();
            }
            // The first lookup reads the table without the synchronized wrapper, and a hit,
            // including a cached miss, returns at once.
            Translation result = (Translation) m_fromTranslations[t];
            if(result != null) {
                return (result != NULL_TRANSLATION) ? result : null;
            }
            // Hashtable.Synchronized wraps this same table, so entries written through ht appear
            // in m_fromTranslations; the lookup is repeated through the wrapper before any search.
            Hashtable ht = Hashtable.Synchronized(m_fromTranslations);
            if((result = (Translation) ht[t]) != null) {
                return (result != NULL_TRANSLATION) ? result : null;
            }
            // Only the first entry from Find is kept, so registration order decides between
            // several candidates.
            Translation[] entries = Find(t, null);
            if(entries.Length > 0) {
                result = entries[0];
                ht[t] = result;
            }
            else {
                ht[t] = NULL_TRANSLATION;
            }
            return result;
        }
        public static Translation ToType(Type t) {
            if(t == null) {
                throw new ArgumentNullException();
            }
            Translation result = (Translation) m_toTranslations[t];
            if(result != null) {
                return (result != NULL_TRANSLATION) ? result : null;
            }
            Hashtable ht = Hashtable.Synchronized(m_toTranslations);
            if((result = (Translation) ht[t]) != null) {
                return (result != NULL_TRANSLATION) ? result : null;
            }
            Translation[] entries = Find(null, t);
            if(entries.Length > 0) {
                result = entries[0];
                ht[t] = result;
            }
            else {
                ht[t] = NULL_TRANSLATION;
            }
            return result;
        }

        public static Translation[] Find(Type from, Type to) {
            ArrayList matches = new ArrayList();
            foreach(Translation entry in m_translations) {
                // A null argument matches anything, so Find(t, null) selects every entry whose
                // From is exactly t.
                if((from == null) || (from == entry.From)) {
                    if((to == null) || (to == entry.To)) {
                        matches.Add(entry);
                    }
                }
            }
            if(matches.Count == 0) {

                // If the direct search returned no combinations, we then assume that the "from" and
                // "to" parameters resolve to System.Type objects, and perform a match based on type
                // hierarchies:

                foreach(Translation entry in m_translations) {
                    // Runs only when the exact pass found nothing and widens the match to type
                    // hierarchies: an entry from System.IO.Stream matches a MemoryStream source,
                    // and a requested target matches any entry whose To derives from it.
                    if((from == null) || (from == entry.From) || entry.From.IsAssignableFrom(from)) {
                        if((to == null) || (to == entry.To) || to.IsAssignableFrom(entry.To)) {
                            matches.Add(entry);
                        }
                    }
                }
            }
            Translation[] result = new Translation[matches.Count];
            matches.CopyTo(result);
            return result;
        }

        protected static string PackageName {
            get {
                return m_package;
            }
        }

        /// <summary>
        /// Namespace of the Wrapper class, exposed to subclasses through PackageName.
        /// </summary>
        private static string m_package = typeof(Wrapper).Namespace;

        public static void RegisterAdapter(Type adapter) {

            ConstructorInfo[] constructors = adapter.GetConstructors();
            foreach(ConstructorInfo constructor in constructors) {

                ParameterInfo[] param = constructor.GetParameters();
                // Only constructors with exactly one parameter define a source type; the others
                // are ignored.
                if((param != null) && (param.Length == 1)) {

                    Type from = param[0].ParameterType;

                    // -- Check for implementation of interfaces:

                    Type[] ps = adapter.GetInterfaces();
                    // Each interface of the adapter becomes a target reached through this
                    // constructor, unless the interface is the source type itself.
                    foreach(Type toType in ps) {
                        if(from != toType) {
                            SupportedInterface interfa = new SupportedInterface(adapter, from, constructor, toType);
                            m_translations.Add(interfa);
                        }
                    }

                    // -- Check for implicit conversion operators:

                    MethodInfo[] methods = adapter.GetMethods();
                    foreach(MethodInfo method in methods) {
                        if(method.IsStatic) {
                            ParameterInfo[] mp = method.GetParameters();
                            // Any public static method with exactly one parameter of the adapter
                            // type counts, implicit operators included. When InputStreamAdapter is
                            // registered, its Stream constructor pairs with the operators to
                            // InputStream and to Stream; the second is skipped because it returns
                            // the source type, which leaves Stream to InputStream.
                            if(((mp != null) && (mp.Length == 1)) && (mp[0].ParameterType == adapter)) {
                                Type to = method.ReturnType;
                                if(from != to) {
                                    ConversionOperator op = new ConversionOperator(adapter, from, constructor, to, method);
                                    m_translations.Add(op);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
