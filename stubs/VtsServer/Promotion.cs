// Stands in for the version-control server: each view's promotion model and its states (each may point at a label).
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    internal sealed partial class Session
    {
        private static void WriteProps(Reply r, TypeDef t, Dictionary<string, object> vals)
        {
            var present = t.Props.Select(p => new { p, v = Matrix.Coerce(p, vals.TryGetValue(p.Name, out var x) ? x : null) }).Where(e => e.v != null).ToList();
            r.Int(present.Count);
            foreach (var e in present) { r.Int(e.p.ID); Catalog.WriteVariant(r, Catalog.VariantType(e.p.TypeCode), e.v); }
        }

        private static void RegisterPromotionCommands()
        {
            // PROJ_CMD_PROMOTION_GET: the session view's model, then its states.
            On(0, 10400, (s, q, r) =>
            {
                var v = s.SessionView(q);
                WriteProps(r, Catalog.ByName("PromotionModel"), new Dictionary<string, object> { { "ID", v.ID }, { "Name", v.Name }, { "Description", "" } });
                var states = s.Store.PromotionStates.Where(x => x.ViewID == v.ID).ToList();
                r.Int(states.Count);
                var st = Catalog.ByName("PromotionState");
                foreach (var x in states)
                    WriteProps(r, st, new Dictionary<string, object> { { "ID", x.ID }, { "Name", x.Name }, { "Description", x.Description }, { "LabelID", x.LabelID } });
            });
            // PROJ_CMD_PROMOTION_SET: the model's properties, then every state's; states not sent are dropped.
            On(0, 10401, (s, q, r) =>
            {
                var v = s.SessionView(q);
                ReadProps(q, Catalog.ByName("PromotionModel"));
                int n = q.Int();
                var st = Catalog.ByName("PromotionState");
                var kept = new List<PromotionStateRec>();
                for (int i = 0; i < n; i++)
                {
                    var p = ReadProps(q, st);
                    int id = p.TryGetValue("ID", out var o) && o is int k ? k : 0;
                    var rec = s.Store.PromotionStates.FirstOrDefault(x => x.ID == id && id > 0 && x.ViewID == v.ID);
                    if (rec == null)
                    {
                        rec = new PromotionStateRec { ID = s.Store.PromotionStates.Count == 0 ? 1 : s.Store.PromotionStates.Max(x => x.ID) + 1, ViewID = v.ID };
                        s.Store.PromotionStates.Add(rec);
                    }
                    rec.Name = p.TryGetValue("Name", out var nm) ? nm as string ?? "" : rec.Name;
                    rec.Description = p.TryGetValue("Description", out var d) ? d as string ?? "" : rec.Description;
                    rec.LabelID = p.TryGetValue("LabelID", out var l) && l is int li ? li : -1;
                    kept.Add(rec);
                }
                s.Store.PromotionStates.RemoveAll(x => x.ViewID == v.ID && !kept.Contains(x));
            });
        }
    }
}
