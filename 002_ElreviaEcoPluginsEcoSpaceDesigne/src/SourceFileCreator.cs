/*
 * Tells the IDE's module services how to create one new, unnamed module whose file name, creator
 * type, owner and contents are all fixed at construction. When CreateModule asks for the
 * implementation source, it gets a SourceFile holding the stored text. The form and interface
 * sources are null, so only that one file is produced. The creator reports the module as not
 * existing and asks for the source to be shown, not a form.
 */
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Eco.Plugins.EcoSpaceDesignerPlugins
{
    public class SourceFileCreator : IOTAModuleCreator
    {
        private string m_CreatorType = string.Empty;
        private IOTAModule m_Owner = null;
        private string m_source = "";
        private string m_Name = "";

        public SourceFileCreator()
        {
        }

        public SourceFileCreator(string creatorType)
        {
            m_CreatorType = creatorType;
        }

        /// <summary>
        /// The name is returned as ImplFileName; Db2EcoTool passes a full path built from the
        /// project folder. The creator type is passed through unchanged, e.g. "text" or "Unit".
        /// </summary>
        public SourceFileCreator(string name, string creatorType, IOTAModule owner, string source)
        {
            m_Name = name;
            m_CreatorType = creatorType;
            m_Owner = owner;
            m_source = source;
        }

        #region IOTACreator Members

        string IOTACreator.CreatorType
        {
            get { return this.m_CreatorType; }
        }

        string IOTACreator.FileSystem
        {
            get { return string.Empty; }
        }

        IOTAModule IOTACreator.Owner
        {
            get { return this.m_Owner; }
        }

        bool IOTACreator.Existing
        {
            get { return false; }
        }

        bool IOTACreator.Unnamed
        {
            get { return true; }
        }

        #endregion

        #region IOTAModuleCreator Members

        string IOTAModuleCreator.AncestorName
        {
            get { return string.Empty; }
        }

        string IOTAModuleCreator.FormName
        {
            get { return string.Empty; }
        }

        string IOTAModuleCreator.ImplFileName
        {
            get
            {
                return m_Name;
            }
        }

        string IOTAModuleCreator.IntfFileName
        {
            get { return string.Empty; }
        }

        bool IOTAModuleCreator.MainForm
        {
            get { return false; }
        }

        IOTAFile IOTAModuleCreator.NewFormFile(string formIdent, string ancestorIdent)
        {
            return null;
        }

        /// <summary>
        /// Ignores all three identifiers and returns the stored text, which is empty when one of
        /// the shorter constructors was used.
        /// </summary>
        IOTAFile IOTAModuleCreator.NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
        {
            return new SourceFile(m_source);
        }

        IOTAFile IOTAModuleCreator.NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent)
        {
            return null;
        }

        bool IOTAModuleCreator.ShowForm
        {
            get { return false; }
        }

        bool IOTAModuleCreator.ShowSource
        {
            get { return true; }
        }

        #endregion
    }
}
