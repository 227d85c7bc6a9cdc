using System;
using String = System.String;
using com.quavavio.starteam;
namespace Elrevia.StarTeam {
    
    /// <summary>STKeywordEvaluator which doesn&apos;t evaluate keywords but just strips them out of the file.</summary>
    public class NoKeywords : SimpleKeyword, Keyword {
        
        /// <returns>The implementation wrapped by the specified facade object.</returns>
        public static implicit operator com.quavavio.starteam.NoKeywords(NoKeywords arg) {
            // The cast to object keeps this a reference test, so a null facade converts to null.
            return ((null == (object)arg) ? null : arg.m_impl);
        }
        
        private com.quavavio.starteam.NoKeywords m_impl = null;
        
        /// <summary>Creates a C# facade object that wraps an instance
        /// of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The implementation instance to wrap.</param>
        public NoKeywords(com.quavavio.starteam.NoKeywords impl) : 
                base((com.quavavio.starteam.SimpleKeyword)impl) {
            m_impl = impl;
        }
        
        /// <summary>Wraps an instance of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The SDK Java implementation to wrap.</param>
        /// <returns>A C# facade object wrapping the underlying implementation.</returns>
        public static NoKeywords Wrap(com.quavavio.starteam.NoKeywords impl) {
            // A null implementation yields a null facade.
            return ((null == (object)impl) ? null : new NoKeywords(impl));
        }
        
        /// <summary>
        /// The default constructor wraps a new Java NoKeywords instance.
        /// </summary>
        public NoKeywords() : 
                this(new com.quavavio.starteam.NoKeywords()) {
        }
    }
}
