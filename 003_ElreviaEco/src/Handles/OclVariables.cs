/*
 * Component wrapper that gives the designer an OclVariableCollection to edit and lets handles
 * check whether any variable points at them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Eco.Globalization;

namespace Eco.Handles
{
    [ToolboxBitmapAttribute(typeof(OclVariables), "Elrevia.Eco.Handles.OclVariables.bmp")]
    public sealed class OclVariables : Component
    {
		internal Boolean LinksToHandle(ElementHandle handle)
		{
			Boolean result = false;
			// Once a match is found, || skips further LinksToHandle calls, though the loop still
			// runs to the end.
			for (int i = 0; i < oclVariableCollection.Count; i++)
			{
				result = result || oclVariableCollection[i].LinksToHandle(handle);
			}
			return result;
		}

		private OclVariableCollection oclVariableCollection = new OclVariableCollection();

        public OclVariables()
        {
        }

		[Editor("CollectionEditor", "UITypeEditor"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizableDescription("sPropertyOclVariableCollection"), LocalizableCategory("sCategoryOCL")]
		public OclVariableCollection OclVariableCollection
		{
			get
			{
				return oclVariableCollection;
			}
		}
    }
}
