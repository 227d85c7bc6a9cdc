// Stands in for the version-control server: the repository state it keeps (users, groups, projects, views, folders, items, revisions, labels, links).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VtsServer
{
    [Serializable]
    internal sealed class User
    {
        internal int ID;
        internal string Name, FullName, Password, Email = "", Description = "";
        internal bool Suspended;
        internal int LogOnCount;
        internal bool FixedLicense;
        internal List<int> Groups = new List<int>();
    }

    [Serializable]
    internal sealed class Group
    {
        internal int ID, ParentID = -1;
        internal string Name, Description = "";
    }

    /// <summary>The repository's state; every handler works under its lock.</summary>
    [Serializable]
    internal sealed partial class Store
    {
        internal byte[] ServerGuid = Guid.NewGuid().ToByteArray();
        internal int NextLoginId = 1;
        internal int NextUserId = 1, NextGroupId = 1;
        internal readonly List<User> Users = new List<User>();
        internal readonly List<Group> Groups = new List<Group>();
        internal string DataDir;
        internal int FixedLicenses = 10, FloatingLicenses = 5, FloatingInUse;

        internal static Store Open(string dataDir, string adminName, string adminPassword)
        {
            var loaded = Load(dataDir);
            if (loaded != null) return loaded;
            var s = new Store { DataDir = dataDir };
            // The root group holds every other; administrators are its first child.
            var all = new Group { ID = s.NextGroupId++, Name = "All Users" };
            s.Groups.Add(all);
            var admins = new Group { ID = s.NextGroupId++, Name = "Administrators", ParentID = all.ID };
            s.Groups.Add(admins);
            var admin = new User { ID = s.NextUserId++, Name = adminName, FullName = adminName, Password = adminPassword };
            admin.Groups.Add(admins.ID);
            s.Users.Add(admin);
            s.Init();
            return s;
        }

        partial void Init();

        internal User FindUser(string name) => Users.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
namespace VtsServer
{
    using System.Runtime.Serialization.Formatters.Binary;

    internal sealed partial class Store
    {
        private const string StateFile = "vtsserver.state";

        /// <summary>The state saved under the data folder, or null when there is none.</summary>
        internal static Store Load(string dataDir)
        {
            if (dataDir == null) return null;
            string path = Path.Combine(dataDir, StateFile);
            if (!File.Exists(path)) return null;
            using (var f = File.OpenRead(path))
            {
                var s = (Store)new BinaryFormatter().Deserialize(f);
                s.DataDir = dataDir;
                s.FloatingInUse = 0;
                return s;
            }
        }

        /// <summary>Writes the whole state to the data folder (a new file, then renamed over the old one).</summary>
        internal void Save()
        {
            if (DataDir == null) return;
            Directory.CreateDirectory(DataDir);
            string path = Path.Combine(DataDir, StateFile), tmp = path + ".tmp";
            using (var f = File.Create(tmp)) new BinaryFormatter().Serialize(f, this);
            if (File.Exists(path)) File.Delete(path);
            File.Move(tmp, path);
        }
    }
}
