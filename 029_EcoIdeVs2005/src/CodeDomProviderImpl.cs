/*
 * Wraps the code DOM provider that a service provider's designer code-DOM service exposes, so
 * callers can parse a compile unit, edit it and write it back. GetCodeDom must come before
 * WriteCodeDom, because the parsed unit lives in m_ActiveDom between the two calls.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.VisualStudio.Shell.Design;
using Microsoft.VisualStudio.Designer.Interfaces;

namespace Eco.Ide.VS2005
{
    public class CodeDomProviderImpl : IDomProvider
    {
        readonly CodeDomProvider m_CodeDomProvier;
        /// <summary>
        /// Set by GetCodeDom and cleared by WriteCodeDom before generation, so each parsed unit is
        /// written at most once.
        /// </summary>
        CodeCompileUnit m_ActiveDom;

        internal CodeDomProviderImpl(IServiceProvider sp)
        {
            IVSMDCodeDomProvider cDomProvider = sp.GetService(typeof(Microsoft.VisualStudio.Shell.Interop.SVSMDCodeDomProvider)) as IVSMDCodeDomProvider;
            m_CodeDomProvier = cDomProvider.CodeDomProvider as CodeDomProvider;
        }

        CodeCompileUnit IDomProvider.GetCodeDom()
        {
            m_ActiveDom = m_CodeDomProvier.Parse(null);

            return m_ActiveDom;
        }

        void IDomProvider.WriteCodeDom()
        {
            CodeCompileUnit compileUnit = m_ActiveDom;

            m_ActiveDom = null;

            // Generate the real source code and forward through the codeProvider
            m_CodeDomProvier.GenerateCodeFromCompileUnit(compileUnit, null, new CodeGeneratorOptions());
        }
    }
}
