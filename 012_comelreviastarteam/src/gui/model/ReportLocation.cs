/*
 * Lists report templates and one template's ordered files from a flat list of file names that a
 * subclass supplies through getAllFiles, reading file contents through getFileInputStream. A file
 * name is a type prefix and a template name, then one dot and a role extension such as Title or
 * Group2. getReportTemplates collects a type's template names, using the first line of a
 * template's .Name file in place of its name when that file exists. getTemplateFileNames maps such
 * a display name back to the template name, selects that template's files and orders them in
 * sortAndValidate. TemplateFilter applies the prefix and name-shape checks for both paths.
 */
namespace com.elrevia.starteam.gui.model {
    using System;
    using System.Collections;
    using com.elrevia.starteam.gui.util;

    public abstract partial class ReportLocation {
        private const string DOT_STRING = ".";

        /// <summary>
        /// The text after the dot gives a file's role and is compared without regard to case;
        /// sortAndValidate places files by these roles.
        /// </summary>
        public const String REPORT_TITLE         = "Title";
        public const String REPORT_GROUPINFO     = "GrpInfo";
        public const String REPORT_GROUP         = "Group";
        public const String REPORT_ENDREPORT     = "EndReport";
        public const String REPORT_GROUPSUMMARY  = "GroupSummary";
        public const String REPORT_NAME          = "Name";

        public ReportLocation() {
        }

        /// <summary>
        /// Every lookup below rescans this list, and getReportTemplates treats a null or empty
        /// result as no templates.
        /// </summary>
        public abstract String[] getAllFiles();

        /// <summary>
        /// getLocalizedName opens the name it builds itself, which may differ in case from the
        /// listed name it matched.
        /// </summary>
        public abstract java.io.InputStream getFileInputStream(String filename);

        public virtual String[] getReportTemplates(String typeName) {
            String[] files = this.getAllFiles();
            if (typeName == null || files == null || files.Length <= 0) {
                return null;
            }
            // Only the prefix is checked here, so "BugSummary.Title" and "BugSummary2.Title" both
            // pass for type "Bug".
            TemplateFilter filter = new TemplateFilter(this, typeName, false);
            ArrayList   templateNames = new ArrayList();
            Hashtable localizedNames  = new Hashtable();
            for (int i = 0; i < files.Length; i++) {
                if (!filter.accept(files[i])) continue;
                // The template name is the text between the type prefix and the dot, so with type
                // "Bug" the file "BugSummary.Title" gives "Summary".
                String name = files[i].Substring(typeName.Length, files[i].IndexOf(DOT_STRING) - typeName.Length);
                // A template has several files, so it is added once: localizedNames records names
                // already replaced by their display text, and templateNames holds the rest.
                if(localizedNames[name] == null && !templateNames.Contains(name)) {
                    String localized = this.getLocalizedName(typeName + name, files);
                    if (localized != null) {
                        localizedNames[name] = localized;
                        templateNames.Add(localized);
                    }
                    else
                        templateNames.Add(name);
                }
            }
            String[] templates = new String[templateNames.Count];
            templateNames.CopyTo(templates);
            // TemplateNameView hands each string to the sort unchanged, so the order is based on
            // the names as they are shown.
            com.elrevia.starteam.gui.model.L10N.sort(templates, (new TemplateNameView(this)));
            return templates;
        }

        public virtual String[] getTemplateFileNames(String typeName, String templateName) {
            // The caller may pass a display name from getReportTemplates; if no .Name file has
            // that first line, the name is used as given.
            String localizedName = this.findTemplateName(typeName, templateName);
            if (localizedName == null) localizedName = templateName;
            // Complete mode needs a dot right after the prefix, so "BugSummary" selects
            // "BugSummary.Title" but not "BugSummary2.Title".
            TemplateFilter filter = new TemplateFilter(this, typeName + localizedName, true);
            String[] files = filter.validateFiles(this.getAllFiles());
            if (files == null) {
                return null;
            }
            // An empty match list yields an empty array here, not null.
            return this.sortAndValidate(files);
        }

        /// <summary>
        /// Returns the first line of "&lt;prefix&gt;.Name", found case-insensitively. It returns
        /// null if no such file is listed, and an IOException also yields null.
        /// </summary>
        private String getLocalizedName(String prefix, String[] filenames) {
            try {
                String localizedName = prefix + DOT_STRING + REPORT_NAME;
                for (int i = 0; i < filenames.Length; i++)
                    if (localizedName.Equals(filenames[i], StringComparison.OrdinalIgnoreCase)) {
                        java.io.InputStream stream = this.getFileInputStream(localizedName);
                        java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(stream, EncodingSupport.getUTF8()));
                        String title = reader.readLine();
                        reader.close();
                        return title;
                    }
            } catch (java.io.IOException) {
            }
            return null;
        }

        /// <summary>
        /// The reverse of getLocalizedName: it reads the first line of each of the type's .Name
        /// files and returns the template name whose line equals localizedName exactly, or null.
        /// </summary>
        private String findTemplateName(String typeName, String localizedName) {
            String[] filenames = this.getAllFiles();
            TemplateFilter filter = new TemplateFilter(this, typeName, false);
            for (int i = 0; i < filenames.Length; i++)
                if (filter.accept(filenames[i]) && filenames[i].ToLower().EndsWith(REPORT_NAME.ToLower())) {
                    String name = filenames[i].Substring(typeName.Length, filenames[i].IndexOf(DOT_STRING) - typeName.Length);
                    try {
                        java.io.InputStream stream = this.getFileInputStream(filenames[i]);
                        java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(stream, EncodingSupport.getUTF8()));
                        String title = reader.readLine();
                        reader.close();
                        if (title.Equals(localizedName)) return name;
                    } catch (java.io.IOException) {
                    }
                }
            return null;
        }

        /// <summary>
        /// Sorts files into a list with one slot per input file. Title goes in slot 0, either
        /// GrpInfo or GroupSummary in slot 1, and EndReport in the last slot, with Group files
        /// filling the slots between. Files with any other extension are never placed, so they are
        /// dropped by the final compaction.
        /// </summary>
        private String[] sortAndValidate(String[] files) {
            if (files == null) return null;
            // Both flags start true, meaning neither GrpInfo nor GroupSummary has been seen yet;
            // whichever kind comes first in the input takes slot 1, and files of the other kind
            // are skipped.
            bool STORE_GROUP_SUMMARY_FIRST = true;
            bool STORE_GROUP_INFO_FIRST = true;
            ArrayList list = new ArrayList();
            list.AddRange(new Object[files.Length]);
            for (int i = 0; i < files.Length; i++) {
                int j = files[i].LastIndexOf(DOT_STRING);
                if (j > 0 && j < files[i].Length) {
                    String x = files[i].Substring(j + 1);
                    if (x.Equals(REPORT_TITLE, StringComparison.OrdinalIgnoreCase)) list[0] = files[i];
                    else if (x.Equals(REPORT_GROUPINFO, StringComparison.OrdinalIgnoreCase)) {
                        if (STORE_GROUP_SUMMARY_FIRST) {
                            STORE_GROUP_SUMMARY_FIRST = false;
                            STORE_GROUP_INFO_FIRST    = false;
                        }
                        if (!STORE_GROUP_INFO_FIRST) list[1] = files[i];
                    } else if (x.Equals(REPORT_GROUPSUMMARY, StringComparison.OrdinalIgnoreCase)) {
                        if (STORE_GROUP_SUMMARY_FIRST) {
                            STORE_GROUP_SUMMARY_FIRST = false;
                            STORE_GROUP_INFO_FIRST    = true;
                        }
                        if (STORE_GROUP_INFO_FIRST) list[1] = files[i];
                    } else if (x.Equals(REPORT_ENDREPORT, StringComparison.OrdinalIgnoreCase)) list[files.Length - 1] = files[i];
                }
            }
            // If a GrpInfo or GroupSummary file claimed slot 1, the index moves past it.
            int index = 1; // start at 1 in case there was no title file to account for
            if (!STORE_GROUP_SUMMARY_FIRST) index++;
            // next, find group files
            if (!STORE_GROUP_INFO_FIRST || STORE_GROUP_SUMMARY_FIRST) {
                for (int i = 0; i < files.Length; i++) {
                    int j = files[i].LastIndexOf(DOT_STRING);
                    if (j > 0 && j < files[i].Length) {
                        String x = files[i].Substring(j + 1);
                        if (x.ToLower().StartsWith(REPORT_GROUP.ToLower())) {
                           // The number after "Group" sets the order: for "Group2" the text "2" is
                           // parsed, and only results above zero are placed.
                           int groupNumber = this.getInt(x.Substring(REPORT_GROUP.Length));
                            if (groupNumber > 0) { // parse worked correctly
                                // shift all groups based on this group number
                                for (int k = index; k < list.Count - 1; k++) {
                                    if (null == list[k]) {
                                        list[k] = files[i];
                                        break;
                                    } else {
                                        String name = (String)list[k];
                                        if (groupNumber < this.getInt(name.Substring(REPORT_GROUP.Length))) {
                                            for (int l = list.Count - 1; l > k; l--) {
                                                Object o = list[l - 1];
                                                if (o != null)
                                                    list[l] = o;
                                            }
                                            list[k] = files[i];
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Example: {"X.EndReport","X.Title","X.Group1","X.GrpInfo"} fills slots 3, 0 and 1,
            // then Group1 takes slot 2, giving Title, GrpInfo, Group1, EndReport.
            list = this.compactVector(list); // remove the empty spots in the file list
            String[] sorted = new String[list.Count];
            list.CopyTo(sorted);
            return sorted;
        }

        /// <summary>
        /// Keeps the order of the non-null entries; a null list gives null.
        /// </summary>
        private ArrayList compactVector(ArrayList original) {
            if (original == null) return null;
            ArrayList compact = new ArrayList();
            for (int i = 0; i < original.Count; i++) {
                Object o = original[i];
                if (o != null) compact.Add(o);
            }
            return compact;
        }

        /// <summary>
        /// Holds a case-insensitive name prefix; m_completeBeforePeriod controls whether the prefix
        /// must end exactly at the dot.
        /// </summary>
        private class TemplateFilter {
            internal String m_prefix;
            internal bool m_completeBeforePeriod;
            private ReportLocation m_location;

            public TemplateFilter(ReportLocation location, String prefix, bool bCompleteBeforePeriod) {
                this.m_location = location;
                this.m_prefix = prefix;
                this.m_completeBeforePeriod = bCompleteBeforePeriod;
            }

            public virtual bool accept(String name) {
                if (!this.isValidFileName(name)) return false;
                // The shape check comes first, so the name has a single dot and can be indexed
                // safely here.
                if (name.ToLower().StartsWith(this.m_prefix.ToLower())) {
                    if (this.m_completeBeforePeriod) {
                        if (name[this.m_prefix.Length] == '.') return true;
                        return false;
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Returns the accepted names in input order; the array may be empty, and a null input
            /// gives null.
            /// </summary>
            public virtual String[] validateFiles(String[] files) {
                if (files == null) return null;
                ArrayList v = new ArrayList();
                for (int i = 0; i < files.Length; i++)
                    if (this.accept(files[i])) v.Add(files[i]);
                String[] filenames = new String[v.Count];
                v.CopyTo(filenames);
                return filenames;
            }

            /// <summary>
            /// Accepts names with exactly one dot that is neither first nor last: "A.Title" passes,
            /// while ".Title", "A." and "A.B.Title" fail.
            /// </summary>
            private bool isValidFileName(String name) {
                int i = name.IndexOf(DOT_STRING);
                if (i <= 0) return false;
                if (i == name.Length - 1) return false;
                int j = name.IndexOf(DOT_STRING, i + 1);
                if (j >= 0) return false;
                return true;
            }
        }

        /// <summary>
        /// getText casts and returns the string itself; the stored location is not read.
        /// </summary>
        public class TemplateNameView : StringView {
            private ReportLocation m_location;

            public TemplateNameView(ReportLocation location) {
                this.m_location = location;
            }

            public virtual string getText(Object o) {
                return (String)o;
            }
        }
    } // class ReportLocation
}
