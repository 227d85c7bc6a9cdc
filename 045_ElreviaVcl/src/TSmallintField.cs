using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A 16-bit integer field.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TSmallintField : TIntegerField
    {
        public TSmallintField(Component AOwner) : base(AOwner)
        {
            // Inherits TIntegerField's width of 11; only the data type changes.
            SetDataType(TFieldType.ftSmallint);
        }
    }
}
