/*
 * Clears the name of every association end whose name equals the name of the participant at its
 * other end.
 */
using Eco.ObjectRepresentation;

namespace Eco.ModelLayer
{
    public class RemoveAssocEndNamesIdenticalToClassNamePlugin : IModelEditorPlugin
    {
        #region IModelEditorPlugin Members

        public string Caption
        {
            get
            {
                return ModelLayerStringRes.sRemoveNamesIdenticalToClass;
            }
        }

        public void Execute(EcoModelLayerSpace space)
        {
            foreach (IObject obj in space.Extents.AllInstances(typeof(AssociationEnd)))
            {
                AssociationEnd assocEnd = obj.AsObject as AssociationEnd;
                // For example, an end named Order whose other end's participant is named Order
                // gets an empty name; the comparison is case-sensitive, so "order" would be kept.
                if (assocEnd.Name == assocEnd.OtherEnd.Participant.Name)
                    assocEnd.Name = "";
            }
        }

        #endregion

    }
}
