/*
 * Gives every association end whose name is empty the value of CalculateEffectiveName, stored as
 * its explicit name.
 */
using Eco.ObjectRepresentation;

namespace Eco.ModelLayer
{
    public class RestoreDefaultNames : IModelEditorPlugin
    {
        #region IModelEditorPlugin Members

        public string Caption
        {
            get
            {
                return ModelLayerStringRes.sRestoreDefaultNames;
            }
        }

        public void Execute(EcoModelLayerSpace space)
        {
            foreach(IObject obj in space.Extents.AllInstances(typeof(AssociationEnd)))
            {
                AssociationEnd assocEnd = obj.AsObject as AssociationEnd;
                // A null name does not equal "" and is left unchanged, and an end that already has
                // a non-empty name is never overwritten.
                if (assocEnd.Name == "")
                {
                    assocEnd.Name = assocEnd.CalculateEffectiveName();
                }
            }
        }

        #endregion

    }
}
