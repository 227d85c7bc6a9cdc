/*
 * Two-value byte enum naming the first and second pass of an object-tree sync.
 */
using Eco.Handles;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;
using Rose98;
using Elrevia.Delphi;

namespace ObjectTreeSync
{
  [TUnitName("ObjectTreeSync")]
  public enum TPass: byte
  {
    pass1,
    pass2
  }
}
