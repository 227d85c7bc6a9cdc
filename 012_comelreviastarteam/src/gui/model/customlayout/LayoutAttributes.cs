/*
 * Holds, as string constants, the readable names of layout attributes and the option words their
 * values may take; the class keeps no state. Unlike the XML names in LayoutSyntax, these are
 * spaced, capitalized words such as "Label Position" or "Horizontal Alignment".
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.elrevia.starteam.gui.model.customlayout
{
    public class LayoutAttributes
    {
        /// <summary>
        /// The constants without the _OPTION suffix, from here to VALUE, hold display words for
        /// attributes. The C# name and the text differ in places: POSITION holds "Label Position"
        /// rather than an X or Y position, and HEIGHTEX holds "Height Extended".
        /// </summary>
        public const string NAME = "Name";
        public const string TYPE = "Type";
        public const string LABEL = "Label";
        public const string POSITION = "Label Position";
        public const string HIDDEN = "Hidden";
        public const string DISABLED = "Disabled";
        public const string AUTO_MOVE = "Auto Move";
        public const string AUTO_SIZE = "Auto Size";
        public const string X_POSITION = "X Position";
        public const string Y_POSITION = "Y Position";
        public const string WIDTH = "Width";
        public const string HEIGHT = "Height";
        public const string INFO_TIP = "Info-Tip";
        public const string DATE_TIME = "Date/Time";
        public const string SIZABLE = "Sizable";
        public const string CAPTION = "Caption";
        public const string PROPERTY = "Property";
        public const string BUTTON_TYPE = "Button Type";
        public const string TAB_INDEX = "Tab Index";
        public const string MULTI_LINE = "Multi-line";
        public const string ACCESS_KEY = "Access Key";
        public const string CHECKED = "Checked State";
        public const string UNCHECKED = "Unchecked State";
        public const string TEXT_ALIGN = "Text-align";
        public const string HEIGHTEX = "Height Extended";
        public const string SORT = "Sort";
        public const string WIN32_GROUP = "Win32 Group";
        public const string H_ALIGN = "Horizontal Alignment";
        public const string V_ALIGN = "Vertical Alignment";
        public const string BORDER = "Border";
        public const string ROWS = "Rows";
        public const string COLUMNS = "Columns";
        public const string CONTROL = "Control";
        public const string LENGTH_PROPERTY = "Length Property";
        public const string VALUE = "Value";
        /// <summary>
        /// Constants ending in _OPTION hold words for attribute values rather than attribute names.
        /// IMAGEDATA and CONTENT_TYPE after them do not carry that suffix.
        /// </summary>
        public const string TOP_OPTION = "Top";
        public const string ABOVE_OPTION = "Above";
        public const string BELOW_OPTION = "Below";
        public const string LEFT_OPTION = "Left";
        public const string RIGHT_OPTION = "Right";
        public const string CENTER_OPTION = "Center";
        public const string YES_OPTION = "Yes";
        public const string NO_OPTION = "No";
        public const string NONE_OPTION = "None";
        public const string HORIZONTAL_OPTION = "Horizontal";
        public const string VERTICAL_OPTION = "Vertical";
        public const string DATE_OPTION = "Date";
        public const string TIME_OPTION = "Time";
        public const string BOTH_OPTION = "Both";
        public const string MIDDLE_OPTION = "Middle";
        public const string BOTTOM_OPTION = "Bottom";
        public const string SOLID_OPTION = "Solid";
        public const string ETCHED_OPTION = "Etched";
        public const string IMAGEDATA = "Image";
        public const string CONTENT_TYPE = "Content Type";
        
        public LayoutAttributes() : 
                base()
        {
        }
        
        /// <summary>
        /// ObjectImpl.clone is called first and its result is discarded. The object returned is the
        /// shallow copy from the base MemberwiseClone, and CloneNotSupportedException is declared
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
