// Stands in for the version-control server: file commands (add, check in, check out, lock) over revisions kept with their contents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace VtsServer
{
    internal sealed partial class Session
    {
        internal const int LockUnlocked = 0, LockExclusive = 1, LockNonExclusive = 2;

        /// <summary>Property values as the client writes them: a count, then (property id, variant) pairs.</summary>
        internal static Dictionary<string, object> ReadProps(Request q, TypeDef t)
        {
            var d = new Dictionary<string, object>();
            int n = q.Int();
            for (int i = 0; i < n; i++)
            {
                int pid = q.Int();
                object v = Matrix.ReadVariant(q);
                var p = t.Props.FirstOrDefault(x => x.ID == pid);
                if (p != null) d[p.Name] = v;
            }
            return d;
        }

        /// <summary>An item's values as the client's readItem takes them: a count, then (property id, variant) triples.</summary>
        internal void WriteItem(Reply r, ItemRec item)
        {
            var vals = ItemProps(item);
            var present = item.Type.Props.Select(p => new { p, v = Matrix.Coerce(p, vals.TryGetValue(p.Name, out var x) ? x : null) }).Where(e => e.v != null).ToList();
            r.Int(present.Count);
            foreach (var e in present)
            {
                r.Int(e.p.ID);
                Catalog.WriteVariant(r, Catalog.VariantType(e.p.TypeCode), e.v);
            }
        }

        internal static byte[] Md5(byte[] content)
        {
            using (var md5 = MD5.Create()) return md5.ComputeHash(content);
        }

        internal static void SetContent(RevRec rev, byte[] content, int contentVersion)
        {
            rev.Content = content;
            rev.Props["FileSize"] = content.Length;
            rev.Props["MD5"] = Md5(content);
            rev.Props["ContentVersion"] = contentVersion;
            rev.Props["Modified"] = Ole.Now();
            if (!rev.Props.ContainsKey("Charset")) rev.Props["Charset"] = Array.IndexOf(content, (byte)0) >= 0 ? 0 : 1;
            if (!rev.Props.ContainsKey("EOL")) rev.Props["EOL"] = "";
            if (!rev.Props.ContainsKey("Type")) rev.Props["Type"] = 0; // the archive is the server's own (NATIVE)
        }

        internal void ApplyLock(ItemRec item, int lockStatus)
        {
            int status = lockStatus & 0xf;
            bool breakLock = (lockStatus & 16) != 0;
            if (status == LockExclusive || status == LockNonExclusive)
            {
                if (item.LockerID != -1 && item.LockerID != User.ID && !breakLock)
                    throw new VtsError("CStProjectManagerException", 70, "the item is locked by another user");
                item.LockerID = status == LockExclusive ? User.ID : item.LockerID;
            }
            else if (status == LockUnlocked)
            {
                if (item.LockerID != -1 && item.LockerID != User.ID && !breakLock)
                    throw new VtsError("CStProjectManagerException", 71, "the item is locked by another user");
                item.LockerID = -1;
            }
        }

        /// <summary>The trailer after a file's contents: an empty delta (file info, no changes, empty blob).</summary>
        internal static void WriteEmptyDelta(Reply r)
        {
            r.Int(0).Short(0);
            r.Int(0);
            r.Counted(new byte[0]);
        }

        static partial void RegisterFiles()
        {
            // FILE_CMD_ADD
            On(0, 10105, (s, q, r) =>
            {
                var t = Catalog.ByName("File");
                q.Int();
                q.Int();
                int folderId = q.Int();
                var props = ReadProps(q, t);
                string comment = q.Str();
                q.Double();
                q.Int();
                int lockStatus = q.Int();
                q.Int();
                bool keywords = q.Bool();
                byte[] content = q.Stream(true);
                var folder = s.Store.Item(folderId);
                s.CheckRight(folder.ViewID, Rights.AddItem, folder);
                string name = props.TryGetValue("Name", out var n) ? (string)n : null;
                if (string.IsNullOrEmpty(name)) throw new VtsError("CStProjectManagerException", 80, "a file needs a name");
                if (s.Store.Children(folderId, "File").Any(f => string.Equals((string)f.Get("Name"), name, StringComparison.OrdinalIgnoreCase)))
                    throw new VtsError("CStProjectManagerException", 62, "a file named " + name + " exists in the folder");
                props["Comment"] = comment ?? "";
                props["Type"] = 0;     // the server's own (native) archive
                var item = s.Store.NewItem(t, folder.ViewID, folderId, props, s.User.ID);
                SetContent(item.Tip, content, 0);
                s.ApplyLock(item, lockStatus);
                r.Int(item.ItemID);
                r.Double(Ole.Now());
                s.WriteItem(r, item);
                if (keywords) s.WriteKeywordsAndHistory(r, item);
                WriteEmptyDelta(r);
            });
            // FILE_CMD_CHECKIN: a new revision with the new contents.
            On(0, 10106, (s, q, r) =>
            {
                var t = Catalog.ByName("File");
                q.Int();
                int itemId = q.Int();
                q.Int();
                var item = s.Store.Item(itemId);
                var props = ReadProps(q, t);
                string reason = q.Str();
                q.Double();
                q.Int();
                bool force = q.Bool();
                q.Int(); q.Int(); q.Int(); q.Str(); q.Int();     // the revision the working file came from
                q.Bool();
                int lockStatus = q.Int();
                q.Int();
                bool keywords = q.Bool();
                byte[] content = q.Stream(true);
                s.CheckRight(item.ViewID, Rights.CheckIn, s.Store.ItemOrNull(item.ParentFolderID));
                if (item.LockerID != -1 && item.LockerID != s.User.ID)
                    throw new VtsError("CStProjectManagerException", 70, "the file is locked by another user");
                var rev = new RevRec();
                foreach (var kv in item.Tip.Props) rev.Props[kv.Key] = kv.Value;
                foreach (var kv in props) rev.Props[kv.Key] = kv.Value;
                rev.Props["Comment"] = reason ?? "";
                s.Store.Stamp(item, rev, s.User.ID);
                int cv = item.Tip.Props.TryGetValue("ContentVersion", out var c) ? (int)c + 1 : 1;
                SetContent(rev, content, cv);
                item.Revs.Add(rev);
                s.ApplyLock(item, lockStatus);
                r.Int(item.ItemID);
                r.Double(Ole.Now());
                s.WriteItem(r, item);
                if (keywords) s.WriteKeywordsAndHistory(r, item);
                WriteEmptyDelta(r);
            });
            // FILE_CMD_CHECKOUT: mode, the contents, then the trailer (time, lock, revision id, MD5, executable).
            On(0, 10104, (s, q, r) =>
            {
                int itemId = q.Int();
                // The item configuration: 0 tip, 1 as of a time, 2 a revision (id, version), 3 a label, 4 a promotion state.
                int kind = q.Int();
                double asOf = 0;
                int cfgId = 0, cfgVersion = -1;
                if (kind == 1) asOf = q.Double();
                else if (kind == 2) { cfgId = q.Int(); cfgVersion = q.Int(); }
                else if (kind == 3 || kind == 4) cfgId = q.Int();
                int lockStatus = q.Int();
                q.Bool();
                q.Bool();
                bool keywords = q.Bool();
                q.Bool();
                var item = s.Store.Item(itemId);
                RevRec rev = s.SessionRevision(q, item) ?? item.Tip;
                if (kind == 1)
                    rev = item.Revs.LastOrDefault(x => (double)x.Props["ModifiedTime"] <= asOf) ?? item.Revs[0];
                else if (kind == 2 && cfgVersion >= 0 && cfgVersion < item.Revs.Count)
                    rev = item.Revs[cfgVersion];
                else if (kind == 3)
                    rev = s.Store.RevisionForLabel(item, cfgId) ?? rev;
                else if (kind == 4)
                    rev = s.Store.RevisionForPromotionState(item, cfgId) ?? rev;
                if (lockStatus != 3) s.ApplyLock(item, lockStatus);
                r.Int(1);
                if (keywords) s.WriteCheckoutKeywords(r, item, rev);
                r.Stream(rev.Content ?? new byte[0], true);
                r.Double((double)rev.Props["Modified"]);
                r.Int(item.LockerID == -1 ? 0 : item.LockerID == s.User.ID ? 1 : 0);
                r.Int(item.LockerID);
                int revNo = item.Revs.IndexOf(rev);
                r.Int(item.ObjectID).Int(item.ObjectID).Int(revNo).Str("1." + revNo).Int((int)rev.Props["ContentVersion"]);
                r.Md5(Md5(rev.Content ?? new byte[0]));
                r.Bool(false);
            });
            // PROJ_CMD_GET_ITEM_HISTORY: item id, as-of time; the revisions, newest first.
            On(0, 2010, (s, q, r) => { var it = s.Store.Item(q.Int()); q.Double(); s.WriteRevisionList(r, it); });
            On(ItemData, 2010, (s, q, r) => { var it = s.Store.Item(q.Int()); q.Double(); s.WriteRevisionList(r, it); });
            // PROJ_CMD_SET_ITEM_LOCK (target: class id)
            On(ItemData, 2006, (s, q, r) =>
            {
                int itemId = q.Int();
                int status = q.Int();
                var item = s.Store.Item(itemId);
                s.CheckRight(item.ViewID, Rights.Lock, s.Store.ItemOrNull(item.ParentFolderID));
                s.ApplyLock(item, status);
                r.Int(item.LockerID);
                r.IntArray(new int[0]);
            });
        }

        /// <summary>Revision records: (folder, version), path revision (the view version the client reads), dot notation, time, user, view, comment.</summary>
        internal void WriteRevisionList(Reply r, ItemRec item)
        {
            r.Int(item.Revs.Count);
            for (int i = item.Revs.Count - 1; i >= 0; i--)
            {
                var rev = item.Revs[i];
                r.Int(item.ParentFolderID).Int(i).Int(i + 1).Str("1." + i);
                r.Double((double)rev.Props["ModifiedTime"]).Int((int)rev.Props["ModifiedUserID"]).Int(item.ViewID);
                r.Str(rev.Props.TryGetValue("Comment", out var c) ? c as string ?? "" : "");
            }
        }

        private string UserName(object id) => Store.Users.FirstOrDefault(u => id is int i && u.ID == i)?.Name ?? "";

        /// <summary>The values keywords expand to for a revision: author, header, locker, file, project, folder, revision, time, log, reason.</summary>
        internal void WriteKeywords(Reply r, ItemRec item, RevRec rev)
        {
            string name = rev.Props.TryGetValue("Name", out var n) ? n as string ?? "" : "";
            string author = UserName(rev.Props["ModifiedUserID"]);
            // The revision keyword gives the view version, as the revision records' path revisions do.
            int revNo = item.Revs.IndexOf(rev) + 1;
            double time = (double)rev.Props["ModifiedTime"];
            r.Str(author);
            r.Str(name + ", " + revNo + ", " + DateTime.FromOADate(time).ToString("yyyy-MM-dd HH:mm:ss") + ", " + author);
            r.Str(item.LockerID == -1 ? "" : UserName(item.LockerID));
            r.Str(name);
            var view = Store.Views.FirstOrDefault(v => v.ID == item.ViewID);
            r.Str(view == null ? "" : Store.Projects.FirstOrDefault(p => p.ID == view.ProjectID)?.Name ?? "");
            r.Str(Store.ItemOrNull(item.ParentFolderID)?.Get("Name") as string ?? "");
            r.Int(revNo);
            r.Double(time);
            var comments = item.Revs.Take(revNo).Reverse().Select(x => x.Props.TryGetValue("Comment", out var c) ? c as string ?? "" : "").ToList();
            r.StrArray(comments);
            r.StrArray(comments.Take(1).ToList());
        }

        /// <summary>After an add or a check-in: the keyword values of the tip, then the revisions.</summary>
        internal void WriteKeywordsAndHistory(Reply r, ItemRec item)
        {
            WriteKeywords(r, item, item.Tip);
            WriteRevisionList(r, item);
        }

        /// <summary>Before a checked-out file's contents: its keyword values, the revisions, and the names of the users and views they name.</summary>
        internal void WriteCheckoutKeywords(Reply r, ItemRec item, RevRec rev)
        {
            WriteKeywords(r, item, rev);
            WriteRevisionList(r, item);
            r.IntArray(Store.Users.Select(u => u.ID).ToList()).StrArray(Store.Users.Select(u => u.Name).ToList());
            var views = Store.Views.Where(v => !v.Deleted).ToList();
            r.IntArray(views.Select(v => v.ID).ToList()).StrArray(views.Select(v => v.Name).ToList());
        }
    }
}
