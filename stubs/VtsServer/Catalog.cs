// Stands in for the version-control server: the class catalogue it reports (types, their property descriptions and enums).
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    internal sealed class PropDef
    {
        internal int ID;
        internal string Name;
        internal int TypeCode;
        internal int Flags;
        internal List<KeyValuePair<int, string>> Enums = new List<KeyValuePair<int, string>>();
    }

    internal sealed class TypeDef
    {
        internal int ClassID;
        internal string Table, Name;
        internal byte[] ComponentGuid;
        internal List<PropDef> Props = new List<PropDef>();
        internal Dictionary<string, PropDef> ByName = new Dictionary<string, PropDef>();
        internal PropDef this[string name] => ByName.TryGetValue(name, out var p) ? p : null;
    }

    /// <summary>
    /// The types the server registers. Property ids are numbered per type from 1; they stay
    /// below 256 because the client reads the property flags as id | flags.
    /// </summary>
    internal static partial class Catalog
    {
        internal const int FlagServerCalculated = 0x500000;
        private static readonly HashSet<string> s_serverCalculated = new HashSet<string> { "ExclusiveLocker", "NonExclusiveLockers", "ShareState", "AttachmentCount", "AttachmentIDs", "AttachmentNames" };
        internal const int FlagSysDefined = 0x20000, FlagDescriptor = 0x2000000, FlagPrimaryDescriptor = 0x1000000, FlagUserModifiable = 0x4000000;
        internal static readonly List<TypeDef> Types = new List<TypeDef>();
        /// <summary>
        /// The components the server lists, in routing order (ordinal = index + 1; the project
        /// component is ordinal 0), each under the GUID the client knows it by.
        /// </summary>
        internal static readonly string[][] Components =
        {
            new[] { "File", "a0000002-0000-4000-8000-000000000000" },
            new[] { "ChangeRequest", "a0000003-0000-4000-8000-000000000000" },
            new[] { "Task", "a0000004-0000-4000-8000-000000000000" },
            new[] { "Topic", "a0000005-0000-4000-8000-000000000000" },
            new[] { "Audit", "a0000006-0000-4000-8000-000000000000" },
            new[] { "Requirement", "a0000008-0000-4000-8000-000000000000" },
        };
        internal static readonly List<TypeDef> ComponentList = new List<TypeDef>();
        private static readonly Dictionary<string, string> s_primary = new Dictionary<string, string>
        {
            { "Project", "Name" }, { "View", "Name" }, { "Folder", "Name" }, { "File", "Name" }, { "ChangeRequest", "Synopsis" },
            { "Task", "StTaskName" }, { "Topic", "Title" }, { "Requirement", "Name" }, { "Label", "Name" },
            { "PromotionModel", "Name" }, { "PromotionState", "Name" }, { "User", "Full_Name" },
        };

        static Catalog()
        {
            int classId = 1;
            foreach (var t in Tables)
            {
                var td = new TypeDef { ClassID = classId++, Table = t[0], Name = t[1] };
                s_primary.TryGetValue(td.Name, out string primary);
                int pid = 1;
                for (int i = 2; i < t.Length; i++)
                {
                    string[] parts = t[i].Split('|');
                    var p = new PropDef { ID = pid++, Name = parts[0], TypeCode = int.Parse(parts[1]), Flags = FlagSysDefined };
                    if (p.Name == primary) p.Flags |= FlagDescriptor | FlagPrimaryDescriptor;
                    if (s_serverCalculated.Contains(p.Name)) p.Flags |= FlagServerCalculated;
                    if (p.Name != "ID" && !p.Name.EndsWith("Time") && !p.Name.EndsWith("UserID")) p.Flags |= FlagUserModifiable;
                    if (parts[2].Length > 0)
                    {
                        foreach (string e in parts[2].Split(','))
                        {
                            int eq = e.IndexOf('=');
                            p.Enums.Add(new KeyValuePair<int, string>(int.Parse(e.Substring(0, eq)), e.Substring(eq + 1)));
                        }
                    }
                    td.Props.Add(p);
                    td.ByName[p.Name] = p;
                }
                Types.Add(td);
            }
            foreach (var c in Components)
            {
                var td = ByName(c[0]);
                td.ComponentGuid = Guid.Parse(c[1]).ToByteArray();
                ComponentList.Add(td);
            }
        }

        /// <summary>The type a command's target ordinal names (0 is the project component, which holds folders).</summary>
        internal static TypeDef ForOrdinal(int ordinal) => ordinal >= 1 && ordinal <= ComponentList.Count ? ComponentList[ordinal - 1] : null;
        internal static int OrdinalOf(TypeDef t) => ComponentList.IndexOf(t) + 1;

        internal static TypeDef ByName(string name) => Types.First(t => t.Name == name);
        internal static TypeDef ByClassID(int id) => Types.FirstOrDefault(t => t.ClassID == id);

        /// <summary>The variant type a property's values travel as: 1 int, 2 double, 3 time, 4 string, 5 bytes, 6 id array.</summary>
        internal static int VariantType(int typeCode)
        {
            switch (typeCode)
            {
                case 6: return 2;
                case 7: return 3;
                case 8: return 4;
                case 9: return 5;
                case 11: return 6;
                default: return 1;
            }
        }

        /// <summary>A translation cache in the form the client reads for flag 2: fallback, locale, localized text.</summary>
        internal static void WriteTranslation(Reply r, string text)
        {
            r.Str(text);
            r.Str("en").Str("US").Str("");
            r.Str(text);
        }

        /// <summary>A variant: its type, then its value.</summary>
        internal static void WriteVariant(Reply r, int vtype, object value)
        {
            r.Int(vtype);
            switch (vtype)
            {
                case 1: r.Int(value is int i ? i : 0); break;
                case 2: r.Double(value is double d ? d : 0.0); break;
                case 3: r.Double(value is double t ? t : 0.0); break;
                case 4: r.Str(value as string ?? ""); break;
                case 5: r.Counted(value as byte[] ?? new byte[0]); break;
                case 6: r.IntArray(value as int[] ?? new int[0]); break;
            }
        }

        internal static object DefaultValue(int vtype)
        {
            switch (vtype)
            {
                case 2: case 3: return 0.0;
                case 4: return "";
                case 5: return new byte[0];
                case 6: return new int[0];
                default: return 0;
            }
        }

        internal static void WritePropertyInfo(Reply r, TypeDef t, PropDef p)
        {
            r.Int(p.ID);
            WriteTranslation(r, p.Name);
            r.Str(p.Name);
            r.Int(t.ClassID);
            r.Int(p.TypeCode);
            r.Int(p.TypeCode == 8 ? 255 : 0);
            r.Int(p.Flags);
            int vt = VariantType(p.TypeCode);
            WriteVariant(r, vt, DefaultValue(vt));
            if (p.TypeCode == 2)
            {
                r.Int(p.Enums.Count);
                foreach (var e in p.Enums)
                {
                    r.Int(e.Key);
                    r.Int(e.Key);
                    WriteTranslation(r, e.Value);
                    r.Int(0);
                }
            }
        }
    }
}
