/*
 * For every Attribute in the space, Type is set to null and the saved AttributeType string is
 * written back.
 */
using System;
using Eco.ObjectRepresentation;

namespace Eco.ModelLayer
{
    public class ReapplyAllAttributeTypes : IModelEditorPlugin
    {
        #region IModelEditorPlugin Members

        public string Caption
        {
            get
            {
                return ModelLayerStringRes.sReapplyAttributeTypes;
            }
        }

        public void Execute(EcoModelLayerSpace space)
        {
            foreach(IObject obj in space.Extents.AllInstances(typeof(Attribute)))
            {
                Attribute attr = obj.AsObject as Attribute;
                // The string is read before Type is cleared so that the same value can be assigned
                // back afterwards.
                string attrType = attr.AttributeType;

                attr.Type = null;
                attr.AttributeType = attrType;
            }
        }

        #endregion

    }
}
