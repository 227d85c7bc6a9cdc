using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Rose98;
using Eco.ModelLayer;

namespace BoldDefaultTaggedValues
{
  /// <summary>
  /// TUnitName ties this class to the BoldDefaultTaggedValues unit.
  /// </summary>
  [TUnitName("BoldDefaultTaggedValues")]
  public partial class TBoldDefaultTaggedValues
  {
  }

}
