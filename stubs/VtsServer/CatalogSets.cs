// Stands in for the version-control server: the class catalogue, the descriptors (names) of every
// object of a class, which the client shows for the ids properties hold (users, folders, ...).
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    internal sealed partial class Session
    {
        /// <summary>The descriptor values of each object of the class: users from the accounts, items from their tips.</summary>
        private List<KeyValuePair<int, Dictionary<string, object>>> CatalogObjects(TypeDef t)
        {
            var objects = new List<KeyValuePair<int, Dictionary<string, object>>>();
            if (t.Name == "User")
            {
                foreach (User u in Store.Users)
                    objects.Add(new KeyValuePair<int, Dictionary<string, object>>(u.ID, new Dictionary<string, object>
                    {
                        { "ID", u.ID }, { "Full_Name", u.FullName ?? u.Name }, { "Email_Address", u.Email },
                    }));
                return objects;
            }
            foreach (ItemRec item in Store.Items.Where(i => i.Type == t && !i.Deleted))
                objects.Add(new KeyValuePair<int, Dictionary<string, object>>(item.ObjectID, ItemProps(item)));
            return objects;
        }

        static partial void RegisterCatalogSets()
        {
            // PROJ_CMD_CATALOG_LOADALL: the descriptors of every object of a class (then a view id).
            On(0x60000, 1151, (s, q, r) =>
            {
                var t = Catalog.ByClassID(q.Int()) ?? throw new VtsError("CStProjectManagerException", 51, "no class");
                q.Int();
                Matrix.Write(r, t, s.CatalogObjects(t), t.Props.Where(p => (p.Flags & Catalog.FlagDescriptor) != 0).ToList());
            });
            // PROJ_CMD_CATALOG_LOADSET: the descriptors of the given objects of a class.
            On(0x60000, 1152, (s, q, r) =>
            {
                var t = Catalog.ByClassID(q.Int()) ?? throw new VtsError("CStProjectManagerException", 51, "no class");
                var ids = new HashSet<int>(q.IntArray());
                Matrix.Write(r, t, s.CatalogObjects(t).Where(o => ids.Contains(o.Key)).ToList(), t.Props.Where(p => (p.Flags & Catalog.FlagDescriptor) != 0).ToList());
            });
        }
    }
}
