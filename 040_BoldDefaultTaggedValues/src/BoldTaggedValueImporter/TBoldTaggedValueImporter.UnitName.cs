using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Rose98;
using Eco.ModelLayer;
using RosePropertySupport;

namespace BoldTaggedValueImporter
{
  [TUnitName("BoldTaggedValueImporter")]
  public partial class TBoldTaggedValueImporter : ITaggedValueImporter
  {
  }

}
