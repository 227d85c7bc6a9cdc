using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A date and time field held as a TSQLTimeStamp.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Db")]
    public class TSQLTimeStampField : TField
    {
        public TSQLTimeStampField(Component AOwner) : base(AOwner)
        {
            SetDataType(TFieldType.ftTimeStamp);
        }
    }
}
