using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The parameters of a query or stored procedure (Db unit), found by name case-insensitively.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TParams : TCollection
    {
        private readonly object FOwner;

        public TParams() : base(typeof(TParam))
        {
        }

        public TParams(object Owner) : base(typeof(TParam))
        {
            FOwner = Owner;
        }

        public new TParam this[int Index] { get { return get_Items(Index); } }

        public new TParam get_Items(int Index)
        {
            return (TParam)base.get_Items(Index);
        }

        public TParam CreateParam(TFieldType FldType, string ParamName, TParamType ParamType)
        {
            TParam result = (TParam)Add();
            result.Name = ParamName;
            result.DataType = FldType;
            result.ParamType = ParamType;
            return result;
        }

        public void AddParam(TParam Value)
        {
            // Membership is changed only through the param's Collection property.
            Value.Collection = this;
        }

        public void RemoveParam(TParam Value)
        {
            Value.Collection = null;
        }

        public TParam FindParam(string Value)
        {
            for (int i = 0; i < Count; i++)
            {
                // Case-insensitive; with duplicate names the first one is found.
                if (string.Equals(get_Items(i).Name, Value, StringComparison.OrdinalIgnoreCase))
                {
                    return get_Items(i);
                }
            }
            return null;
        }

        public TParam ParamByName(string Value)
        {
            TParam result = FindParam(Value);
            if (result == null)
            {
                // The owner goes with the error only when it is a Component.
                Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SParameterNotFound"), new object[] { Value }, FOwner as System.ComponentModel.Component);
            }
            return result;
        }

        /// <summary>
        /// Copies the values of the same-named parameters of Value.
        /// </summary>
        public void AssignValues(TParams Value)
        {
            for (int i = 0; i < Value.Count; i++)
            {
                // Params of Value with no same-named param here are skipped. Duplicates in Value
                // all land on the same param, and the last one wins.
                TParam param = FindParam(Value.get_Items(i).Name);
                if (param != null)
                {
                    param.Assign(Value.get_Items(i));
                }
            }
        }

        public void GetParamList(TList List, string ParamNames)
        {
            // pos is 1-based; ExtractFieldName moves it past each name. A null or empty list adds
            // nothing.
            int pos = 1;
            while (pos <= (ParamNames == null ? 0 : ParamNames.Length))
            {
                List.Add(ParamByName(Db.ExtractFieldName(ParamNames, ref pos)));
            }
        }

        public bool IsEqual(TParams Value)
        {
            if (Value == null || Value.Count != Count)
            {
                return false;
            }
            for (int i = 0; i < Count; i++)
            {
                TParam a = get_Items(i), b = Value.get_Items(i);
                // Order-sensitive, and names compare case-sensitively here, unlike FindParam.
                // object.Equals treats two null values as equal.
                if (a.Name != b.Name || a.DataType != b.DataType || a.ParamType != b.ParamType || !object.Equals(a.Value, b.Value))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
