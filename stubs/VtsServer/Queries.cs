// Stands in for the version-control server: saved queries and filters of each item type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    /// <summary>A saved query or filter: its class, owner (-1 public), name, and the rest of its description as the client wrote it.</summary>
    [Serializable]
    internal sealed class SavedDef
    {
        internal int ID, ClassID, UserID;
        internal bool IsFilter, Deleted;
        internal string Name;
        internal byte[] Rest;
    }

    internal sealed partial class Store
    {
        internal readonly List<SavedDef> Saved = new List<SavedDef>();
        internal int NextSavedId = 1;

        /// <summary>
        /// The standard public filters a new server configuration holds, by the names the client
        /// opens its panes with; 0x300005 (a file's status) and 0x300002 (am I a topic's
        /// recipient) are columns the client works out itself.
        /// </summary>
        partial void Init()
        {
            AddFilter("File", "<All Files By Status>", 3, -1, 0x300005, "Name", 0x300005, "ExclusiveLocker", "FileSize", "ModifiedTime");
            AddFilter("ChangeRequest", "<Show All>", 1, -1, 0, "ChangeNumber", "Status", "Priority", "Synopsis", "Responsibility");
            AddFilter("Requirement", "<Show All>", 1, -1, 0, "Name", "Description", "ModifiedTime");
            AddFilter("Task", "<Show All>", 1, -1, 0, "StTaskNumber", "StTaskName", "StTaskStatus", "StTaskPercentComplete", "StTaskResponsibility");
            // The query "AmIRecipient == 1": AND, one part (id, property, relation, int variant), no nodes.
            int recipient = AddSaved("Topic", "I Am Recipient", false, new[] { 0, 1, -1, 0x300002, 3, 1, 1, 0 });
            AddFilter("Topic", "<I Am Recipient>", 1, recipient, 0, "TopicNumber", "Title", "Status", "Priority");
        }

        private int AddSaved(string type, string name, bool filter, IEnumerable<int> rest)
        {
            Saved.Add(new SavedDef { ID = NextSavedId, ClassID = Catalog.ByName(type).ClassID, UserID = -1, IsFilter = filter, Name = name, Rest = rest.SelectMany(BitConverter.GetBytes).ToArray() });
            return NextSavedId++;
        }

        /// <summary>A filter as the client reads it: no widths (the client gives 80 pixels), the columns, a group by one column (0: none), its query (-1: none) and context.</summary>
        private void AddFilter(string type, string name, int context, int query, int groupBy, params object[] columns)
        {
            var pids = columns.Select(c => c as int? ?? Catalog.ByName(type)[(string)c].ID).ToList();
            var rest = new List<int> { 0, pids.Count };
            rest.AddRange(pids);
            rest.AddRange(groupBy == 0 ? new[] { 0 } : new[] { 1, 16 | 256, 16, groupBy });
            rest.AddRange(new[] { query, context });
            AddSaved(type, name, true, rest);
        }
    }

    internal sealed partial class Session
    {
        internal const int FilterQuery = 0x30000;

        private static byte[] RestOf(Request q)
        {
            byte[] rest = new byte[q.Remaining];
            Buffer.BlockCopy(q.Data, q.Pos, rest, 0, rest.Length);
            q.Pos = q.Data.Length;
            return rest;
        }

        /// <summary>A query as the client writes it: id, name, owner, then its query tree.</summary>
        private SavedDef ReadQuery(Request q)
        {
            int id = q.Int();
            string name = q.Str();
            int userId = q.Int();
            return new SavedDef { ID = id, Name = name, UserID = userId, ClassID = q.Target, Rest = RestOf(q) };
        }

        /// <summary>A filter as the client writes it: name, owner, id, then columns, grouping, query and context.</summary>
        private SavedDef ReadFilter(Request q)
        {
            string name = q.Str();
            int userId = q.Int();
            int id = q.Int();
            return new SavedDef { ID = id, Name = name, UserID = userId, ClassID = q.Target, IsFilter = true, Rest = RestOf(q) };
        }

        private int Save(SavedDef d, bool isNew)
        {
            if (isNew)
            {
                if (Store.Saved.Any(x => !x.Deleted && x.IsFilter == d.IsFilter && x.ClassID == d.ClassID && x.Name == d.Name && x.UserID == d.UserID))
                    throw new VtsError("CStProjectManagerException", 62, "a " + (d.IsFilter ? "filter" : "query") + " named " + d.Name + " exists");
                d.ID = Store.NextSavedId++;
                Store.Saved.Add(d);
                return d.ID;
            }
            var old = Store.Saved.FirstOrDefault(x => x.ID == d.ID && x.IsFilter == d.IsFilter && !x.Deleted) ?? throw new VtsError("CStProjectManagerException", 51, "no such " + (d.IsFilter ? "filter" : "query"));
            if (old.UserID != -1 && old.UserID != User.ID && !Store.IsAdmin(User)) throw new VtsError("CStSecurityException", 10010, "Access denied: not the owner");
            old.Name = d.Name;
            old.Rest = d.Rest;
            old.UserID = d.UserID;
            return old.ID;
        }

        private IEnumerable<SavedDef> Listed(Request q, bool filters, bool pub) =>
            Store.Saved.Where(x => !x.Deleted && x.IsFilter == filters && x.ClassID == q.Target && (pub ? x.UserID == -1 : x.UserID == User.ID));

        private void Delete(Request q, bool filter)
        {
            int id = q.Int();
            var d = Store.Saved.FirstOrDefault(x => x.ID == id && x.IsFilter == filter && !x.Deleted) ?? throw new VtsError("CStProjectManagerException", 51, "no such item");
            d.Deleted = true;
        }

        static partial void RegisterWork()
        {
            On(FilterQuery, 1035, (s, q, r) => { bool pub = q.Bool(); var d = s.ReadQuery(q); if (pub) d.UserID = -1; r.Int(s.Save(d, true)); });
            On(FilterQuery, 1036, (s, q, r) => r.Int(s.Save(s.ReadQuery(q), false)));
            On(FilterQuery, 1038, (s, q, r) =>
            {
                bool pub = q.Bool();
                var list = s.Listed(q, false, pub).ToList();
                r.Int(list.Count);
                foreach (var d in list) { r.Int(d.ID).Str(d.Name).Int(d.UserID).Raw(d.Rest); }
            });
            On(FilterQuery, 1039, (s, q, r) => s.Delete(q, false));
            On(FilterQuery, 1030, (s, q, r) => { bool pub = q.Bool(); var d = s.ReadFilter(q); if (pub) d.UserID = -1; r.Int(s.Save(d, true)); });
            On(FilterQuery, 1031, (s, q, r) => r.Int(s.Save(s.ReadFilter(q), false)));
            On(FilterQuery, 1033, (s, q, r) =>
            {
                bool pub = q.Bool();
                q.Double();
                var list = s.Listed(q, true, pub).ToList();
                r.Int(list.Count);
                foreach (var d in list) { r.Str(d.Name).Int(d.UserID).Int(d.ID).Raw(d.Rest); }
            });
            On(FilterQuery, 1034, (s, q, r) => s.Delete(q, true));
        }
    }
}
