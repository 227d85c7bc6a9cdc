/*
 * Abstract base for layout-driven item controls that wraps one WinForms control, which the
 * subclass supplies through setControl. Layout attributes arrive as string key/value pairs through
 * put, which sends each known key to a setter. loadElementInfo feeds put from an ElementInfo by
 * walking a table that pairs element attributes with layout keys, converting values where needed.
 * The ItemBinding methods same, updateItem and updateUI are routed to the two abstract methods.
 * setControl must come before put and the name, position, size and tab setters, since they use the
 * wrapped control.
 */
using System;
using System.Windows.Forms;

using com.elrevia.starteam.gui.model;
using com.elrevia.starteam.gui.model.customlayout;
using com.quavavio.starteam;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui {
	public abstract class CustomControl : ItemBinding {
		/// <summary>
		/// Default for m_name and m_propertyName; isPropertyControl treats a property name equal to
		/// it as meaning no bound property.
		/// </summary>
		private static String EMPTY = "";
		private Control m_control;
		public String m_name;
		public String m_propertyName;
		public String m_autoMove;
		public String m_autoSize;
		/// <summary>
		/// Only one listener is held, and addWorkflowListener replaces any earlier one.
		/// </summary>
		public ItemModelListener m_workflowListener;

		public CustomControl() {
			this.m_control = null;
			this.m_name = EMPTY;
			this.m_propertyName = EMPTY;
			this.m_autoMove = "None";
			this.m_autoSize = "None";
			this.m_workflowListener = null;

			// The 31-slot table is allocated here but filled on the first loadElementInfo call.
			// Its size must match the rows that populateElementToLayoutTable writes.
			this.m_elementToLayoutTable = new elementToLayout[31];
		}
		
		/// <summary>
		/// Does nothing by default; subclasses that display a value override it.
		/// </summary>
		public virtual void updateControlValue(Item it, Object value) {} 

		public virtual void addWorkflowListener(ItemModelListener action) {
			this.m_workflowListener = action;
		} // end addWorkflowListener()

		
		public virtual bool verifyInput() {
			return true;
		}

		public virtual Control getControl() {
			return this.m_control;
		}

		public virtual void setControl(Control value) {
			this.m_control = value;
		}

		/// <summary>
		/// True once a property name other than the default has been set; a null property name
		/// makes this throw.
		/// </summary>
		public virtual bool isPropertyControl() {
			return !this.getPropertyAtt().Equals(EMPTY);
		}

		public virtual String getPropertyAtt() { // done
			return this.m_propertyName;
		}

		public virtual void setPropertyAtt(String value) { // done
			this.m_propertyName = value;
		}

		/// <summary>
		/// Keys are matched exactly and case-sensitively, and unknown keys are ignored. Flag values
		/// are true only for the exact text "Yes", and numeric values go through Int32.Parse. Any
		/// exception from parsing or from a setter is swallowed, so a value such as "12px" for
		/// Width leaves that attribute unset without stopping the caller.
		/// </summary>
		public virtual void put(String key, String val) {
			try {
				if (key.Equals("Name"))
					setNameAtt(val);
				else if (key.Equals("Type"))
					setTypeAtt(val);
				else if (key.Equals("Label"))
					setLabelAtt(val);
				else if (key.Equals("Label Position"))
					setLabelPositionAtt(val);
				else if (key.Equals("Hidden"))
					setHiddenAtt(val.Equals("Yes"));
				else if (key.Equals("Disabled"))
					setDisabledAtt(val.Equals("Yes"));
				else if (key.Equals("Auto Move"))
					setAutoMoveAtt(val);
				else if (key.Equals("Auto Size"))
					setAutoSizeAtt(val);
				else if (key.Equals("X Position"))
					setXPositionAtt(Int32.Parse(val));
				else if (key.Equals("Y Position"))
					setYPositionAtt(Int32.Parse(val));
				else if (key.Equals("Width"))
					setWidthAtt(Int32.Parse(val));
				else if (key.Equals("Height"))
					setHeightAtt(Int32.Parse(val));
				else if (key.Equals("Info-Tip"))
					setInfoTipAtt(val);
				else if (key.Equals("Date/Time"))
					setDateTimeAtt(val);
				else if (key.Equals("Sizable"))
					setSizableAtt(val.Equals("Yes"));
				else if (key.Equals("Caption"))
					setCaptionAtt(val);
				else if (key.Equals("Property"))
					setPropertyAtt(val);
				else if (key.Equals("Button Type"))
					setButtonTypeAtt(val);
				else if (key.Equals("Tab Index"))
					setTabIndexAtt(Int32.Parse(val));
				else if (key.Equals("Multi-line"))
					setMultiLineAtt(val.Equals("Yes"));
				else if (key.Equals("Access Key"))
					setAccessKeyAtt(val);
				else if (key.Equals("Checked State"))
					setCheckedAtt(val);
				else if (key.Equals("Unchecked State"))
					setUncheckedAtt(val);
				else if (key.Equals("Text-align"))
					setTextAlignAtt(val);
				else if (key.Equals("Height Extended"))
					setHeightExAtt(Int32.Parse(val));
				else if (key.Equals("Sort"))
					setSortAtt(val);
				else if (key.Equals("Win32 Group"))
					setWin32GroupAtt(val.Equals("Yes"));
				else if (key.Equals("Horizontal Alignment"))
					setHAlignAtt(val);
				else if (key.Equals("Vertical Alignment"))
					setVAlignAtt(val);
				else if (key.Equals("Border"))
					setBorderAtt(val);
				else if (key.Equals("Rows"))
					setRowsAtt(Int32.Parse(val));
				else if (key.Equals("Columns"))
					setColumnsAtt(Int32.Parse(val));
				else if (key.Equals("Control"))
					setControlAtt(val);
				else if (key.Equals("Length Property"))
					setLengthPropertyAtt(val);
				else if (key.Equals("Value"))
					setValueAtt(val);
			} catch (System.Exception) {
			} // end try/catch
		} // end put()

		public virtual String getNameAtt() { // done
			return this.m_name;
		}

		public virtual void setNameAtt(String value) { // done
			this.m_name = value;
			// Also names the wrapped control, which must already be set.
			this.getControl().Name = this.m_name;
		}

		public virtual void setTypeAtt(Object o) {}

		/// <summary>
		/// The layout stores a disabled flag, so it is inverted for Enabled.
		/// </summary>
		public virtual void setDisabledAtt(bool value) {
			this.m_control.Enabled = !value;
		}

		public virtual void setAutoMoveAtt(String value) {
			this.m_autoMove = value;
		}

		public virtual void setAutoSizeAtt(String value) {
			this.m_autoSize = value;
		}

		/// <summary>
		/// Layout units are converted to pixels. X and width use the X conversion, while Y and
		/// height use the Y conversion.
		/// </summary>
		public virtual void setXPositionAtt(int value) {
			int xPix = LayoutConversionUtility.getUtil().toXPixels(value);
			this.m_control.Left = xPix;
		}

		public virtual void setYPositionAtt(int value) {
			int yPix = LayoutConversionUtility.getUtil().toYPixels(value);
			this.m_control.Top = yPix;
		}

		public virtual void setWidthAtt(int value) {
			int wPix = LayoutConversionUtility.getUtil().toXPixels(value);
			this.m_control.Width = wPix;
		}

		public virtual void setHeightAtt(int value) {
			int hPix = LayoutConversionUtility.getUtil().toYPixels(value);
			this.m_control.Height = hPix;
		}

		public virtual void setInfoTipAtt(String value) {
			// A new ToolTip component is created on each call.
			ToolTip toolTip = new ToolTip();
			// NOTE: Setting this to 5 seconds to handle large texts scenario
			toolTip.AutoPopDelay = 5000;
			// One second passes before the tip appears and half a second when moving between
			// controls with tips. ShowAlways shows the tip even when the form is not active.
			toolTip.InitialDelay = 1000;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;
			toolTip.SetToolTip(this.m_control, value);
		}

		public virtual int getTabIndexAtt() {
			return this.m_control.TabIndex;
		}

		public virtual void setTabIndexAtt(int value) {
			this.m_control.TabIndex = value;
		}

		/// <summary>
		/// These setters do nothing here, so put accepts every key for every control and subclasses
		/// override only the attributes they support.
		/// </summary>
		public virtual void setLabelAtt(String value) {}

		public virtual void setLabelPositionAtt(Object o) {}

		public virtual void setHiddenAtt(bool value) {}

		public virtual void setDateTimeAtt(Object o) {}

		public virtual void setSizableAtt(bool value) {}

		public virtual void setCaptionAtt(String value) {}

		public virtual void setButtonTypeAtt(Object value) {}

		public virtual void setMultiLineAtt(bool value) {}

		public virtual void setAccessKeyAtt(Object value) {}

		public virtual void setCheckedAtt(Object value) {}

		public virtual void setUncheckedAtt(Object o) {}

		public virtual void setTextAlignAtt(Object value) {}

		public virtual void setHeightExAtt(int value) {}

		public virtual void setSortAtt(Object value) {}

		public virtual void setWin32GroupAtt(bool value) {}

		public virtual void setHAlignAtt(String value) {}

		public virtual void setVAlignAtt(String value) {}

		public virtual void setBorderAtt(String value) {}

		public virtual void setRowsAtt(int value) {}

		public virtual void setColumnsAtt(int value) {}

		public virtual void setControlAtt(Object o) {}

		public virtual void setLengthPropertyAtt(String value) {}

		public virtual void setValueAtt(String value) {}

		/// <summary>
		/// loadElementInfo visits every row, so row order does not matter to it. The PROPERTYLIST
		/// row has no layout key and is skipped. The "Image" row is handled outside put, and
		/// "Content Type" reaches put but matches no key in this put.
		/// </summary>
		private void populateElementToLayoutTable() {
			this.m_elementToLayoutTable[0] = new elementToLayout(this, ElementInfo.ElementAttribute.AUTO_MOVE, "Auto Move");
			this.m_elementToLayoutTable[1] = new elementToLayout(this, ElementInfo.ElementAttribute.AUTO_SIZE, "Auto Size");
			this.m_elementToLayoutTable[2] = new elementToLayout(this, ElementInfo.ElementAttribute.ACCESSKEY, "Access Key");
			this.m_elementToLayoutTable[3] = new elementToLayout(this, ElementInfo.ElementAttribute.BORDER, "Border");
			this.m_elementToLayoutTable[4] = new elementToLayout(this, ElementInfo.ElementAttribute.CAPTION, "Caption");
			this.m_elementToLayoutTable[5] = new elementToLayout(this, ElementInfo.ElementAttribute.CHECKED, "Checked State");
			this.m_elementToLayoutTable[6] = new elementToLayout(this, ElementInfo.ElementAttribute.COLUMNS, "Columns");
			this.m_elementToLayoutTable[7] = new elementToLayout(this, ElementInfo.ElementAttribute.CONTROL, "Control");
			this.m_elementToLayoutTable[8] = new elementToLayout(this, ElementInfo.ElementAttribute.H_ALIGN, "Horizontal Alignment");
			this.m_elementToLayoutTable[9] = new elementToLayout(this, ElementInfo.ElementAttribute.HEIGHT, "Height");
			this.m_elementToLayoutTable[10] = new elementToLayout(this, ElementInfo.ElementAttribute.HEIGHTEX, "Height Extended");
			this.m_elementToLayoutTable[11] = new elementToLayout(this, ElementInfo.ElementAttribute.LEFT, "X Position");
			this.m_elementToLayoutTable[12] = new elementToLayout(this, ElementInfo.ElementAttribute.LENGTHPROPERTY, "Length Property");
			this.m_elementToLayoutTable[13] = new elementToLayout(this, ElementInfo.ElementAttribute.MULTI_LINE, "Multi-line");
			this.m_elementToLayoutTable[14] = new elementToLayout(this, ElementInfo.ElementAttribute.NAME, "Name");
			this.m_elementToLayoutTable[15] = new elementToLayout(this, ElementInfo.ElementAttribute.POSITION, "Label Position");
			this.m_elementToLayoutTable[16] = new elementToLayout(this, ElementInfo.ElementAttribute.PROPERTY, "Property");
			this.m_elementToLayoutTable[17] = new elementToLayout(this, ElementInfo.ElementAttribute.ROWS, "Rows");
			this.m_elementToLayoutTable[18] = new elementToLayout(this, ElementInfo.ElementAttribute.SIZABLE, "Sizable");
			this.m_elementToLayoutTable[19] = new elementToLayout(this, ElementInfo.ElementAttribute.SORT, "Sort");
			this.m_elementToLayoutTable[20] = new elementToLayout(this, ElementInfo.ElementAttribute.TABINDEX, "Tab Index");
			this.m_elementToLayoutTable[21] = new elementToLayout(this, ElementInfo.ElementAttribute.TEXT_ALIGN, "Text-align");
			this.m_elementToLayoutTable[22] = new elementToLayout(this, ElementInfo.ElementAttribute.TOOLTIP, "Info-Tip");
			this.m_elementToLayoutTable[23] = new elementToLayout(this, ElementInfo.ElementAttribute.TOP, "Y Position");
			this.m_elementToLayoutTable[24] = new elementToLayout(this, ElementInfo.ElementAttribute.UNCHECKED, "Unchecked State");
			this.m_elementToLayoutTable[25] = new elementToLayout(this, ElementInfo.ElementAttribute.VALUE, "Property");
			this.m_elementToLayoutTable[26] = new elementToLayout(this, ElementInfo.ElementAttribute.V_ALIGN, "Vertical Alignment");
			this.m_elementToLayoutTable[27] = new elementToLayout(this, ElementInfo.ElementAttribute.WIDTH, "Width");
			this.m_elementToLayoutTable[28] = new elementToLayout(this, ElementInfo.ElementAttribute.PROPERTYLIST, null);
			this.m_elementToLayoutTable[29] = new elementToLayout(this, ElementInfo.ElementAttribute.IMAGEDATA, "Image");
			this.m_elementToLayoutTable[30] = new elementToLayout(this, ElementInfo.ElementAttribute.CONTENT_TYPE, "Content Type");
		}

		/// <summary>
		/// A non-null first row marks the table as already filled.
		/// </summary>
		public virtual void loadElementInfo(ElementInfo elementInfo) {
			if (this.m_elementToLayoutTable[0] == null)
				populateElementToLayoutTable();

			int tableLength = this.m_elementToLayoutTable.Length;

			for (int i = 0 ; i < tableLength ; i++) {
				elementToLayout tableRow = this.m_elementToLayoutTable[i];
				// Rows without a layout key are skipped, and so are attributes that elementInfo
				// does not carry.
				if (tableRow.m_layoutAttribute != null) {
					// Values that need conversion pass through
					// ElementInfoConverter.toLayoutAttribute before put; others are passed as
					// their string form.
					Object elementAttribute = elementInfo.getAttribute(tableRow.m_elementAttribute);
					if (elementAttribute != null)
						if (tableRow.m_layoutAttribute.Equals("Image")){
							try{
								((CustomImageControl)this).setImageDataBytes((sbyte[])elementAttribute);
							}catch(System.Exception){
							}	
						}
						else if (com.elrevia.starteam.gui.model.customlayout.ElementInfoConverter.getUtil().needConversion(tableRow.m_elementAttribute))
							this.put(tableRow.m_layoutAttribute, com.elrevia.starteam.gui.model.customlayout.ElementInfoConverter.getUtil().toLayoutAttribute(ObjectImpl.toString(elementAttribute)));
						else
							this.put(tableRow.m_layoutAttribute, ObjectImpl.toString(elementAttribute));
				} // end if this maps to a layout attribute
			} // end for loop
		
			//since width, height of an image is NOT part of the layout file
			//we need to set this based on the dimensions as retrieved by the storage manager
			if (this is CustomImageControl){
				Object convertedImageWidth = elementInfo.getAttribute(ElementInfo.ElementAttribute.WIDTH);
				Object convertedImageHeight = elementInfo.getAttribute(ElementInfo.ElementAttribute.HEIGHT);
				((CustomImageControl)this).createImageWidth();
				((CustomImageControl)this).createImageHeight();
			}
		} // end loadElementInfo

		/// <summary>
		/// Copies caption, label position and text alignment from a label's ElementInfo. Position
		/// and alignment go through ElementInfoConverter, while the caption is used as is, and a
		/// missing attribute leaves the current setting.
		/// </summary>
		public virtual void setLabelAttributes(ElementInfo labelInfo) {
			Object attVal = labelInfo.getAttribute(ElementInfo.ElementAttribute.CAPTION);
			if (attVal != null)
				this.setCaptionAtt(ObjectImpl.toString(attVal));
			attVal = labelInfo.getAttribute(ElementInfo.ElementAttribute.POSITION);
			if (attVal != null)
				this.setLabelPositionAtt(com.elrevia.starteam.gui.model.customlayout.ElementInfoConverter.getUtil().toLayoutAttribute(ObjectImpl.toString(attVal)));
			attVal = labelInfo.getAttribute(ElementInfo.ElementAttribute.TEXT_ALIGN);
			if (attVal != null)
				this.setTextAlignAtt(com.elrevia.starteam.gui.model.customlayout.ElementInfoConverter.getUtil().toLayoutAttribute(ObjectImpl.toString(attVal)));
		}

		public virtual String getPropertyName() {
			return this.m_propertyName;
		}

		/// <summary>
		/// True when doUpdateOfValue reports no difference; with doChange false the item is not
		/// written.
		/// </summary>
		public virtual bool same(Item item) {
			return !this.doUpdateOfValue(item, false);
		} // end same()

		/// <summary>
		/// Writes the control's value into the item and returns whether it differed.
		/// </summary>
		public virtual bool updateItem(Item item) {
			return this.doUpdateOfValue(item, true);
		} // end updateItem()

		/// <summary>
		/// Refreshes the control from the item on the non-initial path of setControlValue.
		/// </summary>
		public virtual void updateUI(Item item) {
			this.setControlValue(item, false);
		} // end updateUI()

		/// <summary>
		/// Unlike setDisabledAtt, this tolerates a control that was never set.
		/// </summary>
		public virtual void enableUI(bool enabled) {
			if (this.m_control != null)
				this.m_control.Enabled = enabled;
		} // end enableUI()

		/// <summary>
		/// init true is the first-time setup; false refreshes an already set-up control from the
		/// item.
		/// </summary>
		public abstract void setControlValue(Item it, bool init);

		/// <summary>
		/// same calls this with doChange false and updateItem with true. The result tells whether
		/// the control's value differs from the item's.
		/// </summary>
		public abstract bool doUpdateOfValue(Item it, bool doChange);

		/// <summary>
		/// One table row pairing an ElementInfo attribute with the layout key that put understands;
		/// a null key means the attribute has no layout counterpart.
		/// </summary>
		private class elementToLayout {
			public elementToLayout(CustomControl outer, ElementInfo.ElementAttribute elementAttribute, String layoutAttribute) {
				this.m_outer = outer;
				this.m_elementAttribute = elementAttribute;
				this.m_layoutAttribute = layoutAttribute;
			}

			public ElementInfo.ElementAttribute m_elementAttribute;
			public String m_layoutAttribute;
			private CustomControl m_outer;
		} // end elementToLayout

		private elementToLayout[] m_elementToLayoutTable;
	} // end CustomControl class
} // end package
