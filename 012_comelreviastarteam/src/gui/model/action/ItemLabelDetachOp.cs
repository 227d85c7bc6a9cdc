/*
 * Detaches a label from the selected items through a modal dialog. The selection is split by
 * segregateByViewAndType, new items are set aside as skipped, and doBulkOperation shows an
 * ItemLabelComponent for the first item's view. The detach itself runs in
 * InputValidatorImpl.isValidInput, the validator handed to the dialog, and the container refreshes
 * the items' properties only when the dialog returns OK.
 */
using System;
using System.Resources;
using com.elrevia.starteam.gui.model;
using com.quavavio.starteam;
namespace com.elrevia.starteam.gui.model.action
{
	public class ItemLabelDetachOp : BulkItemsOperation
	{
		public ItemLabelDetachOp()
		{
		}
		
		public override System.String getID()
		{
			return "starteam.item.detachlabel";
		}
		public override Items getValidItems(Items selection, ItemCollection skipped)
		{
			ItemCollection validItems = new ItemCollection();
			int count = selection.size();
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					Item item = selection.getAt(i);
					if (item.isNew())
						skipped.add(item);
					else
						validItems.add(item);
				}
			}
			return validItems;
		}
		public override bool isEnabled(Items list)
		{
			// Disabled for a null or empty list and for a read-only view of the first item;
			// otherwise a single existing item is enough to enable it.
			if (list == null || list.size() == 0)
				return false;
			if (isViewRO(list.getAt(0).getView()))
				return false;
			int count = list.size();
			for (int i = 0; i < count; i++)
			{
				if (!list.getAt(i).isNew())
					return true;
			}
			return false;
		}
		public override bool doBulkOperation(ItemContainer container, Items validItems, ErrorHandler h)
		{
			// Returns false without showing a dialog when nothing is valid.
			if (validItems == null || validItems.size() == 0)
				return false;
			View view = validItems.getAt(0).getView();
			ItemLabelComponent labelComponent = new ItemLabelComponent();
			labelComponent.setItems(validItems);
			labelComponent.setView(view);
			labelComponent.setShowFolderScope(false);
			// Unlike the attach dialog, this sets setShowLabelsOnly to true; folder scope stays
			// hidden.
			labelComponent.setShowLabelsOnly(true);
			
			System.String title = Res.getString(ResIDs.DETACH_A_LABEL_TITLE);
			ItemLabelComponent labelComponent2;
			labelComponent2 = labelComponent;
			InputValidator input_temp;
			input_temp = new InputValidatorImpl(this, labelComponent2);
			bool ret = DialogUtils.showOKCancel(labelComponent2, container, title, input_temp);
			if (ret)
			{
				container.refreshProperties(validItems);
			}
			return ret;
		}
		public override Items[] segregate(Items selection)
		{
			return BulkItemsOperation.segregateByViewAndType(selection);
		}
		
		/// <summary>
		/// Links the dialog's validation to the label component: validating calls detachItems and
		/// passes its result on as the validation result.
		/// </summary>
		public class InputValidatorImpl: InputValidator 
		{
			public InputValidatorImpl(ItemLabelDetachOp instance, ItemLabelComponent labelComponent2)
			{
				this.instance = instance;
				this.labelComponent = labelComponent2;
			}
			public virtual bool isValidInput()
			{
				return labelComponent.detachItems();
			}
			
			public override System.String ToString()
			{
				// Gives the full type name, an @ sign and the hash code in hex.
				return base.GetType().FullName + "@" + GetHashCode().ToString("x");
			}
			virtual public System.Object MemberwiseClone()
			{
				return base.MemberwiseClone();
			}
			private ItemLabelDetachOp instance;
			public readonly ItemLabelComponent labelComponent;
		}
	}
}
