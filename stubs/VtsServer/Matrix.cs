// Stands in for the version-control server: the variant matrix (property ids, then each object's values) that carries property data to the client.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VtsServer
{
    internal static class Matrix
    {
        /// <summary>A value in the variant form its property travels as; null when it has none.</summary>
        internal static object Coerce(PropDef p, object v)
        {
            if (v == null) return null;
            switch (Catalog.VariantType(p.TypeCode))
            {
                case 1: return v is int ? v : v is bool b ? (b ? 1 : 0) : v is double d ? (int)d : (object)Convert.ToInt32(v);
                case 2: case 3: return v is double ? v : (object)Convert.ToDouble(v);
                case 4: return v as string ?? v.ToString();
                case 5: return v as byte[];
                case 6: return v as int[];
            }
            return null;
        }

        /// <summary>
        /// The matrix: the property count and ids, the object count, then for each object its id
        /// and a variant per property (type 0 where it has no value).
        /// </summary>
        internal static void Write(Reply r, TypeDef t, IList<KeyValuePair<int, Dictionary<string, object>>> objects, IList<PropDef> props = null)
        {
            props = props ?? t.Props;
            r.Int(props.Count);
            foreach (var p in props) r.Int(p.ID);
            r.Int(objects.Count);
            foreach (var o in objects)
            {
                r.Int(o.Key);
                foreach (var p in props)
                {
                    o.Value.TryGetValue(p.Name, out object v);
                    v = Coerce(p, v);
                    if (v == null) r.Int(0);
                    else Catalog.WriteVariant(r, Catalog.VariantType(p.TypeCode), v);
                }
            }
        }

        internal static void WriteOne(Reply r, TypeDef t, int id, Dictionary<string, object> props) =>
            Write(r, t, new List<KeyValuePair<int, Dictionary<string, object>>> { new KeyValuePair<int, Dictionary<string, object>>(id, props) });

        /// <summary>Reads a variant as the client writes it (type, then value).</summary>
        internal static object ReadVariant(Request q)
        {
            int type = q.Int();
            return ReadData(q, type);
        }

        internal static object ReadData(Request q, int type)
        {
            switch (type)
            {
                case 1: return q.Int();
                case 2: return q.Double();
                case 3: return q.Double();
                case 4: return q.Str();
                case 5: return q.Counted();
                case 6: return q.IntArray();
                default: return null;
            }
        }
    }
}
