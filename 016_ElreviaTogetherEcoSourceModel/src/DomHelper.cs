/*
 * Finds the CodeDom tree of the source file that holds a SCI class, and inside it the matching
 * namespace, type declaration and, when asked, member, so callers can edit them and write the file
 * back. Every constructor goes through init, which opens the module, gets its DOM from the project
 * and matches names down the tree; if no module is found, every field stays null. Changes are
 * committed once through WriteCode, or through Save and its aliases, which write the tree,
 * resynchronize the project model and then drop the file. The static GetCodeTypeDeclaration
 * helpers build a throwaway instance only to look up a declaration. CodeDomGeneratorOptions
 * supplies fixed formatting choices through the generator-options interface.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.SCI;
using Elrevia.Studio.Languages;

using System.CodeDom;

namespace Elrevia.Together.EcoSourceModel
{
    internal class DomHelper
    {
        /// <summary>
        /// Null until init finds a module, and set back to null by WriteCode; Save and WriteCode
        /// test this to decide whether anything is left to write.
        /// </summary>
        IOTACodeDomFile file;
        CodeTypeDeclaration codeTypeDecl;
        CodeTypeMember codeTypeMember;
        /// <summary>
        /// The whole compile unit; the namespace, declaration and member found by init are objects
        /// inside this tree, so edits made through them are written by WriteCode.
        /// </summary>
        CodeObject dom;
        CodeNamespace codeNamespace;
        IProject m_project;

        public static IOTAModule OpenModule(SciClass sc) 
        {
            if (sc != null) {
                IOTAModuleServices mp = (IOTAModuleServices) Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(IOTAModuleServices));
                IOTAModule res = null;
                // Opening is tried first and any exception from it is swallowed; FindModule then
                // covers a failure or a null result, so null here means neither call produced a
                // module.
                try {
                    res = mp.OpenModule(sc.ContainingFile.QualifiedName);
                }
                catch(Exception){}

                if (res == null)
                    res = mp.FindModule(sc.ContainingFile.QualifiedName);    
                return res;
            }
            return null;
        }


        /// <summary>
        /// Fills the lookup fields from the module that holds sc; scm, when given, is then matched
        /// by name inside the type that was found.
        /// </summary>
        private void init(SciClass sc, IProject proj, SciMember scm)
        {
            IOTAModule module = OpenModule(sc);
            if (module != null) {
                m_project = proj;

                file = proj.GetDomFile(module);
                dom = file.GetDom();

                CodeCompileUnit ccu = (CodeCompileUnit) dom;

                SciClass lookupClass = null;

                // Example: for class Inner nested in Outer in namespace N, sc becomes Outer, the
                // loop below picks N and Outer, and the next block swaps in the nested type named
                // Inner.
                if (sc.ContainingClass != null)
                {
                    lookupClass = sc;
                    sc = sc.ContainingClass;
                }

                // A namespace matches on either of two names; when several namespaces or types
                // match, the last match wins, and codeNamespace is set even if no type of that
                // name is inside it.
                foreach (CodeNamespace ns in ccu.Namespaces)
                    if (ns.Name == sc.ContainingNamespace.Name || ns.Name == sc.Namespace) {
                        codeNamespace = ns;
                        foreach (CodeTypeDeclaration ctd in ns.Types) 
                            if (ctd.Name == sc.Name)
                                codeTypeDecl = ctd;
                    }
                if (lookupClass != null) 
                {
                    CodeTypeDeclaration tdecl = codeTypeDecl;
                    codeTypeDecl = null;
                    foreach (CodeTypeMember ctm in tdecl.Members) 
                    {
                        if (ctm.Name == lookupClass.Name && ctm is CodeTypeDeclaration) 
                            codeTypeDecl = (CodeTypeDeclaration) ctm;
                        
                    }
                }
                
                // Members are matched by name only, so among overloads the last one declared is
                // kept.
                if (scm != null && codeTypeDecl != null) 
                    foreach (CodeTypeMember ctm in codeTypeDecl.Members)
                        if (ctm.Name == scm.Name)
                            codeTypeMember = ctm;
            }
        }

        internal DomHelper(SciClass sc, IProject proj)
        {
            init(sc, proj, null);
        }

        internal DomHelper(SciClass sc, SciCompoundMember member, IProject proj)
        {
            init(sc, proj, member);
        }

        /// <summary>
        /// An element that is neither a class nor a member leaves every field null.
        /// </summary>
        internal DomHelper(SciElement se, IProject proj)
        {
            if (se is SciClass)
                init((SciClass) se, proj, null);
            else 
                if (se is SciMember) {
                    SciMember m = (SciMember) se;
                    init(m.ContainingClass, proj, m);
                }
        }

        internal CodeNamespace CodeNamespace
        {
            get { return codeNamespace; }
        }

        internal CodeTypeDeclaration CodeTypeDecl
        {
            get { return codeTypeDecl; }
        }

        internal CodeTypeMember CodeTypeMember
        {
            get { return codeTypeMember; }
        }

        internal void WriteCode()
        {
            // Also thrown when init found no module, because in that case file was never set.
            if (file == null)
                throw new Exception("INTERNAL: Invalid DomHelper class, this has already been written!");

            // No generator options are passed to WriteDom. Any exception from writing or
            // synchronizing is swallowed, and file is cleared either way, so the helper commits
            // only once.
            try {
                file.WriteDom(dom, /*opt*/null);

                m_project.SynchronizeModel();
            }
            catch(Exception) {}

            file = null;
        }

        /// <summary>
        /// Each lookup helper builds a DomHelper and keeps only its declaration, which is null when
        /// the module or type is not found; nothing is written back.
        /// </summary>
        internal static CodeTypeDeclaration GetCodeTypeDeclaration(EcoClass ec)
        {
            DomHelper dh = new DomHelper(ec.GetSciClass(), ec.Model.Project);
            return dh.CodeTypeDecl;
        }

        internal static CodeTypeDeclaration GetCodeTypeDeclaration(SciClass sc, IProject proj)
        {
            DomHelper dh = new DomHelper(sc, proj);
            return dh.CodeTypeDecl;
        }

        internal static CodeTypeDeclaration GetCodeTypeDeclaration(SciElement se, IProject proj)
        {
            DomHelper dh = new DomHelper(se, proj);
            return dh.CodeTypeDecl;
        }

        /// <summary>
        /// Null when no module was found.
        /// </summary>
        internal CodeCompileUnit Dom
        {
            get { return (CodeCompileUnit) dom; }
        }

        /// <summary>The member the helper was made for, or null when it was made for a class.</summary>
        internal CodeTypeMember field
        {
            get { return codeTypeMember; }
        }

        /// <summary>The class the helper was made for (the containing class of a member).</summary>
        internal CodeTypeDeclaration type
        {
            get { return codeTypeDecl; }
        }

        /// <summary>
        /// Decl, GetMainClass and GetClassDef return the same declaration as CodeTypeDecl;
        /// GetCodeTypeMember, Ns, GetNamespace and GetCompileUnit likewise mirror the properties
        /// above.
        /// </summary>
        internal CodeTypeDeclaration Decl()
        {
            return codeTypeDecl;
        }

        internal static CodeTypeDeclaration Decl(EcoClass ec)
        {
            return GetCodeTypeDeclaration(ec);
        }

        internal CodeTypeDeclaration GetMainClass()
        {
            return codeTypeDecl;
        }

        internal CodeTypeDeclaration GetClassDef()
        {
            return codeTypeDecl;
        }

        internal CodeTypeMember GetCodeTypeMember()
        {
            return codeTypeMember;
        }

        internal CodeNamespace Ns()
        {
            return codeNamespace;
        }

        internal CodeNamespace GetNamespace()
        {
            return codeNamespace;
        }

        internal CodeCompileUnit GetCompileUnit()
        {
            return (CodeCompileUnit) dom;
        }

        internal static CodeTypeDeclaration GetDeclarationOf(SciElement se, IProject proj)
        {
            return GetCodeTypeDeclaration(se, proj);
        }

        /// <summary>
        /// Writes the changed tree back to the source; a helper that found no module has nothing
        /// to write, so it does nothing.
        /// </summary>
        internal void Save()
        {
            if (file != null)
                WriteCode();
        }

        /// <summary>
        /// CommitChanges and commitChanges only forward to Save, so they share its no-op when
        /// nothing is left to write.
        /// </summary>
        internal void CommitChanges()
        {
            Save();
        }

        internal void commitChanges()
        {
            Save();
        }
    }

    /// <summary>
    /// These members are implemented explicitly, so the fixed settings can be read only through the
    /// IOTACodeDomGeneratorOptions interface, not through a CodeDomGeneratorOptions reference.
    /// </summary>
    internal class CodeDomGeneratorOptions : IOTACodeDomGeneratorOptions
    {
        #region IOTACodeDomGeneratorOptions Members

        bool IOTACodeDomGeneratorOptions.BlankLinesBetweenMembers
        {
            get
            {
                return true;
            }
        }
        string IOTACodeDomGeneratorOptions.BracingStyle
        {
            get
            {
                return "C";
            }
        }

        bool IOTACodeDomGeneratorOptions.ElseOnClosing
        {
            get
            {
                return false;
            }
        }
        string IOTACodeDomGeneratorOptions.IndentString
        {
            get
            {
                return "\t";
            }
        }

        bool IOTACodeDomGeneratorOptions.CaseSensitive
        {
            get
            {
                return true;
            }
        }

        #endregion
        
    }
}
