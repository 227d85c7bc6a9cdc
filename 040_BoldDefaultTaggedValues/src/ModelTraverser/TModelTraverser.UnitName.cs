/*
 * Groups the model traversal code under the ModelTraverser unit name.
 */
using Elrevia.Delphi;
using Eco.ObjectRepresentation;
using Eco.ModelLayer;

namespace ModelTraverser
{
  [TUnitName("ModelTraverser")]
  public class TModelTraverser
  {
	}
}
