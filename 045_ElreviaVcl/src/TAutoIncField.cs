using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// An integer field the database numbers itself.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TAutoIncField : TIntegerField
    {
        public TAutoIncField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftAutoInc);
        }
    }
}
