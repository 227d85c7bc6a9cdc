/*
 * Clears association end names that already equal the value CalculateEffectiveName returns for
 * that end.
 */
using Eco.ObjectRepresentation;

namespace Eco.ModelLayer
{
    public class RemoveDefaultNamesPlugin : IModelEditorPlugin
    {
        #region IModelEditorPlugin Members

        public string Caption
        {
            get
            {
                return ModelLayerStringRes.sRemoveDefaultNames;
            }
        }

        public void Execute(EcoModelLayerSpace space)
        {
            foreach (IObject obj in space.Extents.AllInstances(typeof(AssociationEnd)))
            {
                AssociationEnd assocEnd = obj.AsObject as AssociationEnd;
                // Only exact, case-sensitive matches are cleared; any end whose name differs from
                // the computed one keeps its name.
                if (assocEnd.Name == assocEnd.CalculateEffectiveName())
                    assocEnd.Name = "";
            }
        }

        #endregion

    }
}
