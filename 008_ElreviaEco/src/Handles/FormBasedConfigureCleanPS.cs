/*
 * Lets a user choose, in a modal dialog, which tables a persistence clean should delete. Names
 * registered through InstallExternalSystemTables are merged with the supplied SQL table names,
 * trimmed and deduplicated, then handed to the form with the full and known table lists, so
 * registration must come before DetermineTablesToDelete.
 */
namespace Eco.Handles
{
    #region Using directives
  
    using System;
    using System.Collections.Specialized;
    using System.Windows.Forms;
    using Eco.Globalization;
    using Eco.Persistence;


    #endregion

    /// <summary>
    /// Summary description for FormBasedConfigureCleanPS.
    /// </summary>
    public class FormBasedConfigureCleanPS : IConfigureCleanPS
    {
        private IServiceProvider serviceProvider;
        public FormBasedConfigureCleanPS(IServiceProvider serviceProvider): this()
        {
            this.serviceProvider=serviceProvider;
        }
        public FormBasedConfigureCleanPS()
        {
        }
        /// <summary>
        /// Grows with each install call and is never cleared; duplicates are removed only when
        /// merged.
        /// </summary>
        private StringCollection m_SystemTables = new StringCollection();
        public void InstallExternalSystemTables(StringCollection tableNames)
        {
            foreach (string s in tableNames) 
                m_SystemTables.Add(s);
        }

        public StringCollection DetermineTablesToDelete(StringCollection allTables, StringCollection knownTables, StringCollection SQLTables)
        {
            ConfigureCleanPSForm cleanPSForm = new ConfigureCleanPSForm(serviceProvider);
            StringCollection temp = new StringCollection();
            // Trims and keeps first occurrences, so " A" and "A" become one "A".
            foreach (string s in SQLTables)
                if (!temp.Contains(s.Trim()))
                    temp.Add(s.Trim());
            
            foreach (string s in m_SystemTables)
                if(!temp.Contains(s.Trim()))
                    temp.Add(s.Trim());
            cleanPSForm.AddTableInfo(allTables, knownTables, temp);
            
            try
            {
                // Any result other than OK throws a localized exception instead of returning.
                if(cleanPSForm.ShowDialog() == DialogResult.OK)
                    return cleanPSForm.TablesToDelete();
                throw new Exception(ResManager.GetString(this, "sCleaningPSAborted"));                
            }
            finally
            {
                // Runs on both the return and the throw.
                cleanPSForm.Dispose();
            }            
        }
    }
}
