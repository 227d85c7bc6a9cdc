namespace Elrevia.Vcl.Units {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Elrevia.Vcl;

    /// <summary>
    /// The DBConnAdmin unit: the administration of the dbExpress driver and connection files.
    /// The driver file lists the installed drivers in [Installed Drivers] and keeps each driver's
    /// settings (its library names and the default connection parameters) in a section of the
    /// driver's name; a section may also list the values a parameter can take. The connection
    /// file keeps one section per named connection.
    /// </summary>
    public sealed class DBConnAdmin {
        private const string InstalledDrivers = "Installed Drivers";

        public static IConnectionAdmin GetConnectionAdmin() {
            // The file names are fetched when the admin is made. Every operation afterwards reads
            // its file again.
            return new TConnectionAdmin(SqlExpr.GetDriverRegistryFile(false), SqlExpr.GetConnectionRegistryFile(false));
        }

        /// <summary>An ini file kept in memory in its order; Save writes it back.</summary>
        private sealed class TIniData {
            private readonly string FFileName;
            /// <summary>
            /// A list rather than a dictionary keeps the file's section order for Save. Lookups are
            /// linear and case-insensitive.
            /// </summary>
            private readonly List<KeyValuePair<string, List<string>>> FSections = new List<KeyValuePair<string, List<string>>>();

            public TIniData(string FileName) {
                FFileName = FileName;
                // A missing file gives empty data, and Save then creates it.
                if (!File.Exists(FileName)) {
                    return;
                }
                List<string> current = null;
                foreach (string raw in File.ReadAllLines(FileName)) {
                    string line = raw.Trim();
                    // Blank lines and ";" comments are dropped, so Save does not write them back.
                    if (line.Length == 0 || line.StartsWith(";")) {
                        continue;
                    }
                    // A repeated section header finds the existing section, and its lines are
                    // merged into it.
                    if (line.StartsWith("[") && line.EndsWith("]")) {
                        current = Section(line.Substring(1, line.Length - 2), true);
                    }
                    else if (current != null && line.IndexOf('=') > 0) {
                        current.Add(line);
                    }
                }
            }

            public List<string> Section(string Name, bool Create) {
                foreach (KeyValuePair<string, List<string>> section in FSections) {
                    if (string.Equals(section.Key, Name, StringComparison.OrdinalIgnoreCase)) {
                        return section.Value;
                    }
                }
                if (!Create) {
                    return null;
                }
                List<string> result = new List<string>();
                FSections.Add(new KeyValuePair<string, List<string>>(Name, result));
                return result;
            }

            public IEnumerable<string> SectionNames() {
                foreach (KeyValuePair<string, List<string>> section in FSections) {
                    yield return section.Key;
                }
            }

            public void EraseSection(string Name) {
                // Removes every section whose name matches, ignoring case. An unknown name changes
                // nothing.
                FSections.RemoveAll(s => string.Equals(s.Key, Name, StringComparison.OrdinalIgnoreCase));
            }

            public void RenameSection(string OldName, string NewName) {
                for (int i = 0; i < FSections.Count; i++) {
                    if (string.Equals(FSections[i].Key, OldName, StringComparison.OrdinalIgnoreCase)) {
                        // The section keeps its place and its lines. Every section whose name
                        // matches is renamed.
                        FSections[i] = new KeyValuePair<string, List<string>>(NewName, FSections[i].Value);
                    }
                }
            }

            public string Value(string SectionName, string Key) {
                List<string> section = Section(SectionName, false);
                if (section != null) {
                    foreach (string line in section) {
                        int eq = line.IndexOf('=');
                        // Keys are trimmed and compared ignoring case, and the first match wins. A
                        // missing section or key gives "".
                        if (string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase)) {
                            return line.Substring(eq + 1).Trim();
                        }
                    }
                }
                return "";
            }

            public void SetValue(string SectionName, string Key, string Value) {
                List<string> section = Section(SectionName, true);
                for (int i = 0; i < section.Count; i++) {
                    int eq = section[i].IndexOf('=');
                    if (string.Equals(section[i].Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase)) {
                        // The line is rewritten as Key=Value with no spaces, in the caller's
                        // casing of the key.
                        section[i] = Key + "=" + Value;
                        return;
                    }
                }
                section.Add(Key + "=" + Value);
            }

            /// <summary>
            /// Sections are written with CRLF and a blank line after each. File.WriteAllText uses
            /// UTF-8 without a byte order mark.
            /// </summary>
            public void Save() {
                StringBuilder text = new StringBuilder();
                foreach (KeyValuePair<string, List<string>> section in FSections) {
                    text.Append('[').Append(section.Key).Append("]\r\n");
                    foreach (string line in section.Value) {
                        text.Append(line).Append("\r\n");
                    }
                    text.Append("\r\n");
                }
                File.WriteAllText(FFileName, text.ToString());
            }
        }

        private sealed class TConnectionAdmin : IConnectionAdmin {
            private readonly string FDriverFile;
            private readonly string FConnectionFile;

            public TConnectionAdmin(string DriverFile, string ConnectionFile) {
                FDriverFile = DriverFile;
                FConnectionFile = ConnectionFile;
            }

            /// <summary>
            /// EndUpdate is in finally, so the list's update count stays balanced even if Add
            /// throws.
            /// </summary>
            private static int FillNames(IEnumerable<string> Names, TStrings List) {
                List.BeginUpdate();
                try {
                    List.Clear();
                    foreach (string name in Names) {
                        List.Add(name);
                    }
                }
                finally {
                    List.EndUpdate();
                }
                return List.Count;
            }

            private static int FillValues(List<string> Section, TStrings List) {
                List.BeginUpdate();
                try {
                    List.Clear();
                    if (Section != null) {
                        foreach (string line in Section) {
                            List.Add(line);
                        }
                    }
                }
                finally {
                    List.EndUpdate();
                }
                return List.Count;
            }

            /// <summary>The driver names installed (listed in [Installed Drivers]).</summary>
            public int GetDriverNames(TStrings List) {
                List<string> section = new TIniData(FDriverFile).Section(InstalledDrivers, false);
                List<string> names = new List<string>();
                if (section != null) {
                    foreach (string line in section) {
                        // Lines in [Installed Drivers] are name=value pairs, and only the names
                        // are listed.
                        names.Add(line.Substring(0, line.IndexOf('=')).Trim());
                    }
                }
                return FillNames(names, List);
            }

            public int GetDriverParams(string DriverName, TStrings Params) {
                return FillValues(new TIniData(FDriverFile).Section(DriverName, false), Params);
            }

            public void GetDriverLibNames(string DriverName, ref string LibraryName, ref string VendorLibrary) {
                TIniData drivers = new TIniData(FDriverFile);
                LibraryName = drivers.Value(DriverName, "LibraryName");
                VendorLibrary = drivers.Value(DriverName, "VendorLib");
            }

            /// <summary>The named connections, only those of DriverName when it is given.</summary>
            public int GetConnectionNames(TStrings List, string DriverName) {
                TIniData connections = new TIniData(FConnectionFile);
                List<string> names = new List<string>();
                foreach (string name in connections.SectionNames()) {
                    // A null or empty DriverName lists every connection. Otherwise a connection's
                    // DriverName entry must match, ignoring case.
                    if (string.IsNullOrEmpty(DriverName) || string.Equals(connections.Value(name, "DriverName"), DriverName, StringComparison.OrdinalIgnoreCase)) {
                        names.Add(name);
                    }
                }
                return FillNames(names, List);
            }

            public int GetConnectionParams(string ConnectionName, TStrings Params) {
                return FillValues(new TIniData(FConnectionFile).Section(ConnectionName, false), Params);
            }

            /// <summary>The values a parameter can take, as the driver file lists them in a section of the parameter's name.</summary>
            public void GetConnectionParamValues(string ParamName, TStrings Values) {
                List<string> section = new TIniData(FDriverFile).Section(ParamName, false);
                List<string> names = new List<string>();
                if (section != null) {
                    foreach (string line in section) {
                        // Only the part after "=" of each line is listed, so the keys of that
                        // section are not used.
                        names.Add(line.Substring(line.IndexOf('=') + 1).Trim());
                    }
                }
                FillNames(names, Values);
            }

            /// <summary>A new connection gets the driver's default parameters.</summary>
            public void AddConnection(string ConnectionName, string DriverName) {
                TIniData connections = new TIniData(FConnectionFile);
                List<string> defaults = new TIniData(FDriverFile).Section(DriverName, false);
                // DriverName is written first, so it becomes the first line of a new section. For
                // an existing connection, matching keys are overwritten and other keys stay.
                connections.SetValue(ConnectionName, "DriverName", DriverName);
                if (defaults != null) {
                    foreach (string line in defaults) {
                        int eq = line.IndexOf('=');
                        string key = line.Substring(0, eq).Trim();
                        // The library entries stay with the driver. GetDriverLibNames reads them
                        // from the driver file.
                        if (string.Compare(key, "LibraryName", true) != 0 && string.Compare(key, "VendorLib", true) != 0 && string.Compare(key, "GetDriverFunc", true) != 0) {
                            connections.SetValue(ConnectionName, key, line.Substring(eq + 1).Trim());
                        }
                    }
                }
                // Every change reads the file again and writes the whole file back.
                connections.Save();
            }

            public void DeleteConnection(string ConnectionName) {
                TIniData connections = new TIniData(FConnectionFile);
                connections.EraseSection(ConnectionName);
                connections.Save();
            }

            public void ModifyConnection(string ConnectionName, TStrings Params) {
                TIniData connections = new TIniData(FConnectionFile);
                for (int i = 0; i < Params.Count; i++) {
                    string name = Params.get_Names(i);
                    // Lines without a name are skipped. Values are looked up by name, so a
                    // repeated name writes the same value each time.
                    if (name != "") {
                        connections.SetValue(ConnectionName, name, Params.get_Values(name));
                    }
                }
                connections.Save();
            }

            public void RenameConnection(string OldName, string NewName) {
                TIniData connections = new TIniData(FConnectionFile);
                connections.RenameSection(OldName, NewName);
                connections.Save();
            }

            public void ModifyDriverParams(string DriverName, TStrings Params) {
                TIniData drivers = new TIniData(FDriverFile);
                for (int i = 0; i < Params.Count; i++) {
                    string name = Params.get_Names(i);
                    if (name != "") {
                        drivers.SetValue(DriverName, name, Params.get_Values(name));
                    }
                }
                drivers.Save();
            }
        }
    }
}
