/*
 * Names the XML vocabulary of a custom-layout dialog file as string constants: element names,
 * attribute names and fixed attribute values. Code such as PropertyListControl.parseSpecial
 * matches child element and attribute names against these strings, so changing a value changes
 * which XML is recognized. The class holds no state.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui.model.customlayout
{
    [JavaFlags(32)]
    public class LayoutSyntax
    {
        // element names
        public const string DLGXML_ELEM_PropertyDialog = "propertyDialog";
        public const string DLGXML_ELEM_Form = "form";
        public const string DLGXML_ELEM_PropertySheet = "propertySheet";
        public const string DLGXML_ELEM_PropertyPage = "propertyPage";
        public const string DLGXML_ELEM_Control_Checkbox = "checkbox";
        public const string DLGXML_ELEM_Control_DateTime = "dateTime";
        public const string DLGXML_ELEM_Control_DropList = "droplist";
        public const string DLGXML_ELEM_Control_Edit = "edit";
        public const string DLGXML_ELEM_Control_Image = "image";
        public const string DLGXML_ELEM_Control_Label = "label";
        public const string DLGXML_ELEM_Control_Listbox = "listbox";
        public const string DLGXML_ELEM_Control_RadioSet = "radioset";
        public const string DLGXML_ELEM_Control_RadioButton = "radio";
        public const string DLGXML_ELEM_Control_Static = "static";
        public const string DLGXML_ELEM_Control_ButtonBrowseFolder = "browseFolderButton";
        public const string DLGXML_ELEM_Control_ButtonBrowseFile = "browseFileButton";
        public const string DLGXML_ELEM_Control_ButtonExecute = "runCommandButton";
        public const string DLGXML_ELEM_Control_Attachments = "attachments";
        public const string DLGXML_ELEM_Control_ItemHistory = "itemHistory";
        public const string DLGXML_ELEM_Control_ItemLabels = "itemLabels";
        public const string DLGXML_ELEM_Control_ItemLinks = "itemLinks";
        public const string DLGXML_ELEM_Control_ItemReferences = "itemReferences";
        public const string DLGXML_ELEM_Control_Properties = "propertyList";
        public const string DLGXML_ELEM_Control_TaskTime = "taskTime";
        public const string DLGXML_ELEM_Control_TaskWork = "taskWork";
        public const string DLGXML_ELEM_Control_TaskDependencies = "taskDependencies";
        public const string DLGXML_ELEM_Control_UserList = "userList";
        public const string DLGXML_ELEM_Control_Group = "controlGroup";
        /// <summary>
        /// The same text "property" also serves as DLGXML_ATTR_Property, so whether it names an
        /// element or an attribute depends on where it is matched.
        /// </summary>
        public const string DLGXML_ELEM_Property = "property";
        
        // attribute names
        public const string DLGXML_ATTR_PropertyDialog_Type = "item-type";
        public const string DLGXML_ATTR_PropertyDialog_Version = "version";
        public const string DLGXML_ATTR_Form_Sizable = "sizable";
        public const string DLGXML_ATTR_Label_Control = "control";
        public const string DLGXML_ATTR_Image_ImageData = "";
        public const string DLGXML_ATTR_DropList_DroppedHeight = "heightEx";
        public const string DLGXML_ATTR_Checkbox_CheckedValue = "checked";
        public const string DLGXML_ATTR_Checkbox_UncheckedValue = "unchecked";
        public const string DLGXML_ATTR_DateTime_ShowDate = "show-date";
        public const string DLGXML_ATTR_DateTime_ShowTime = "show-time";
        public const string DLGXML_ATTR_RadioButton_Value = "value";
        public const string DLGXML_ATTR_UserList_CountProperty = "lengthProperty";
        /// <summary>
        /// From here to DLGXML_ATTR_Help, the constant names carry no element part. The attribute
        /// top shares its text with the v-align value top below, and left shares its text with the
        /// h-align and text-align value left, so a raw string alone does not tell which is meant.
        /// </summary>
        public const string DLGXML_ATTR_Name = "name";
        public const string DLGXML_ATTR_TabIndex = "tabindex";
        public const string DLGXML_ATTR_Caption = "caption";
        public const string DLGXML_ATTR_AccessKey = "accesskey";
        public const string DLGXML_ATTR_Property = "property";
        public const string DLGXML_ATTR_Top = "top";
        public const string DLGXML_ATTR_Left = "left";
        public const string DLGXML_ATTR_Width = "width";
        public const string DLGXML_ATTR_Height = "height";
        public const string DLGXML_ATTR_HorzAlign = "h-align";
        public const string DLGXML_ATTR_VertAlign = "v-align";
        public const string DLGXML_ATTR_TextAlign = "text-align";
        public const string DLGXML_ATTR_MultiLine = "multi-line";
        public const string DLGXML_ATTR_Sort = "sort";
        public const string DLGXML_ATTR_Visibility = "visibility";
        public const string DLGXML_ATTR_AutoMove = "auto-move";
        public const string DLGXML_ATTR_AutoSize = "auto-size";
        public const string DLGXML_ATTR_Help = "tooltip";
        
        // attribute values
        public const string DLGXML_ATTR_VAL_HorzAlignLeft = "left";
        public const string DLGXML_ATTR_VAL_HorzAlignCenter = "center";
        public const string DLGXML_ATTR_VAL_HorzAlignRight = "right";
        public const string DLGXML_ATTR_VAL_VertAlignTop = "top";
        public const string DLGXML_ATTR_VAL_VertAlignMiddle = "middle";
        public const string DLGXML_ATTR_VAL_VertAlignBottom = "bottom";
        public const string DLGXML_ATTR_VAL_TextAlignLeft = "left";
        public const string DLGXML_ATTR_VAL_TextAlignCenter = "center";
        public const string DLGXML_ATTR_VAL_TextAlignRight = "right";
        /// <summary>
        /// auto-move and auto-size likewise share the strings both, horizontal and vertical.
        /// </summary>
        public const string DLGXML_ATTR_VAL_AutoMoveBoth = "both";
        public const string DLGXML_ATTR_VAL_AutoMoveHorz = "horizontal";
        public const string DLGXML_ATTR_VAL_AutoMoveVert = "vertical";
        public const string DLGXML_ATTR_VAL_AutoSizeBoth = "both";
        public const string DLGXML_ATTR_VAL_AutoSizeHorz = "horizontal";
        public const string DLGXML_ATTR_VAL_AutoSizeVert = "vertical";
        /// <summary>
        /// Boolean attribute values are the words yes and no rather than true and false.
        /// </summary>
        public const string DLGXML_ATTR_VAL_BoolTrue = "yes";
        public const string DLGXML_ATTR_VAL_BoolFalse = "no";
        
        /// <summary>
        /// behavior is an element name, even though it sits after the attribute values.
        /// </summary>
        public const string DLGXML_ELEM_Behavior = "behavior";
        
        [JavaFlags(0)]
        public LayoutSyntax() : 
                base()
        {
        }
        
        /// <summary>
        /// ObjectImpl.clone runs first and its result is discarded. The copy returned is the
        /// shallow one from the base MemberwiseClone, and CloneNotSupportedException is declared
        /// through the attribute.
        /// </summary>
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
