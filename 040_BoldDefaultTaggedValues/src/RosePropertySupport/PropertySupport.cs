/*
 * Declares the tagged-value importer contract and holds a shared split array.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Rose98;
using Eco.ModelLayer;

namespace RosePropertySupport
{
  [TUnitName("RosePropertySupport")]
  public interface ITaggedValueImporter
  {
		void ImportTaggedValues(IRoseItem RoseItem, ModelElement UMLElement, bool force);
	}

    [TUnitName("RosePropertySupport")]
    public partial class TRosePropertySupport
  {
  }

}

namespace RosePropertySupport.Units
{
  public sealed class RosePropertySupport
  {
    /// <summary>
    /// Holds the single character '.'. The static constructor fills it through InitUnit, and each
    /// later InitUnit call replaces the array.
    /// </summary>
    internal static char[] splitchar;

    static RosePropertySupport()
    {
      InitUnit();
    }

    public static void InitUnit()
    {
      splitchar = new char[1];
      splitchar[0] = '.';
    }
  }
}
