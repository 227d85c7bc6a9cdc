/*
 * Provides property-grid helpers for model elements: a drop-down multi-line text editor, typed
 * accessors over an element's named string properties, a converter that offers a fixed list of
 * strings, and collections that turn comma text into item objects and back.
 * SpecialStringCollection.SetFromString hands each parsed entry to the subclass's
 * AddItemFromString, and its ToString joins the items' own ToString results, so the three concrete
 * collections round-trip through their item classes (Name=Body, Name, Body). TgElement stores
 * booleans as "0"/"1". When a stored string can't be parsed it falls back to false, 0 or the enum
 * value 0.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace Elrevia.Studio.Together
{
    public class MultiLineEditor : UITypeEditor
    {
        public MultiLineEditor()
        {
        }

        /// <summary>
        /// Shows the current text in a drop-down and blocks in DropDownControl until the user
        /// closes it. Whatever the box then holds is returned as a string, even if the property's
        /// type is not string. Without a full context and a provider, the incoming value is passed
        /// back unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && context.PropertyDescriptor != null && provider != null)
            {
                TextBox txtBox = new TextBox();
                txtBox.Multiline = true;
                txtBox.ScrollBars = ScrollBars.Both;
                txtBox.AcceptsReturn = true;
                txtBox.AcceptsTab = false;
                // Six times the single-line default height, which leaves room for several lines in
                // the drop-down.
                txtBox.Height = txtBox.Height * 6;

                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                PropertyDescriptor desc = context.PropertyDescriptor;
                // The text is read again from the descriptor, not taken from the value argument.
                // If the current value is null, the value argument is used instead.
                object current = desc.GetValue(context.Instance) ?? value;
                txtBox.Text = current != null ? current.ToString() : "";

                editorService.DropDownControl(txtBox);

                return txtBox.Text;
            }

            return value;
        }

        /// <summary>
        /// DropDown makes the grid show an arrow button that leads to EditValue. Otherwise the base
        /// style is used, and the base style does not open this editor.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
                return UITypeEditorEditStyle.DropDown;
            return base.GetEditStyle(context);
        }
    }

    /// <summary>
    /// Wraps one model Element and converts its named properties, read and written as strings, to
    /// and from bool, int and enum values for subclasses.
    /// </summary>
    public class TgElement
    {
        protected Element element;

        public TgElement(Element element)
        {
            this.element = element;
        }

        // Returns the value of property "name" of element
        protected object GetValue(string name)
        {
            return element.getPropertyValue(name);
        }

        // Sets the value of property "name" of element
        protected void SetValue(string name, object value)
        {
            SetStringValue(name, value.ToString());
        }

        // Returns the string value of property "name" of ecomodel
        protected string GetStringValue(string name)
        {
            return element.getPropertyValue(name);
        }

        // Sets the string value of property "name" of element
        protected void SetStringValue(string name, string value)
        {
            element.setPropertyValue(name, value);
        }

        // Returns the bool value of property "name" of ecomodel
        protected bool GetBoolValue(string name)
        {
            object val = GetValue(name);
            if (val != null)
            {
                if (val is string)
                {
                    // value is string - "0" or "1"
                    string str = val as string;
                    if (str != "")
                    {
                        try
                        {
                            return (int.Parse(str) == 0 ? false : true);
                        }
                        catch
                        {
                        }
                        try
                        {
                            return bool.Parse(str);
                        }
                        catch
                        {
                        }
                    }
                }
                else if (val is bool)
                {
                    // value is bool
                    return (bool)val;
                }
                else if (val is int)
                {
                    // value is int
                    return ((int)val == 0 ? false : true);
                }
            }
            return false;
        }

        // Sets the bool value of property "name" of element
        protected void SetBoolValue(string name, bool value)
        {
            string val = "0";
            if (value)
                val = "1";
            SetStringValue(name, val);
        }

        // Returns the enum value of property "name" of ecomodel
        protected object GetEnumValue(string name, Type enumType)
        {
            string val = GetStringValue(name);
            try
            {
                if (val != null)
                    return Enum.Parse(enumType, val);
            }
            catch
            {
            }
            return Enum.ToObject(enumType, 0);
        }

        // Returns the int value of property "name" of ecomodel
        protected int GetIntValue(string name)
        {
            string val = GetStringValue(name);
            try
            {
                if (val != null && val != "")
                    return int.Parse(val);
            }
            catch
            {
            }
            return 0;
        }

        // Sets the int value of property "name"
        protected void SetIntValue(string name, int value)
        {
            SetValue(name, value);
        }

        // Sets the enum value of property "name" of element
        protected void SetEnumValue(string name, Type enumType, object value)
        {
            SetValue(name, value.ToString());
        }
    } //class TgElement

    /// <summary>
    /// Subclasses supply the list. Because standard values are supported, the property grid shows
    /// them in a drop-down. GetStandardValuesExclusive is not overridden, so the user may still
    /// type other text.
    /// </summary>
    public abstract class StringListTypeConverter : TypeConverter
    {
        public abstract string[] GetValues();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Builds a new collection from GetValues on each call, in the order the subclass returns
        /// them.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            System.Collections.Specialized.StringCollection strings = new System.Collections.Specialized.StringCollection();
            strings.AddRange(GetValues());
            return new StandardValuesCollection(strings);
        }

    }

    public abstract class SpecialStringCollection : CollectionBase
    {
        public abstract void AddItemFromString(string itemString);

        /// <summary>
        /// Appends to any items already present rather than replacing them, and null or empty input
        /// adds nothing. Each entry that TStringList.CommaText yields is passed to the subclass's
        /// AddItemFromString.
        /// </summary>
        public void SetFromString(string s)
        {
            if (s == null || s == "")
                return;

            TStringList list = new TStringList();
            list.CommaText = s;

            for (int i = 0; i < list.Count; i++)
                AddItemFromString(list[i] as string);
        }

        /// <summary>
        /// Returns null rather than an empty string when there are no items, so an empty collection
        /// reads as no value. Otherwise the items' ToString results are joined through
        /// TStringList.CommaText, the reverse of SetFromString.
        /// </summary>
        public override String ToString()
        {
            if (this.Count == 0)
                return null;

            TStringList list = new TStringList();
            for (int i = 0; i < this.Count; i++)
                list.Add(List[i].ToString());

            return list.CommaText;
        }
    }

    /// <summary>
    /// Holds one free-text body; the Editor attribute makes the property grid edit Body with the
    /// drop-down MultiLineEditor.
    /// </summary>
    public class BodyDefinition
    {
        private string body = "";

        public BodyDefinition()
        {
        }

        public BodyDefinition(string Value)
        {
            this.Body = Value;
        }

        [Browsable(true)]
        [EditorAttribute(typeof(MultiLineEditor), typeof(UITypeEditor))]
        public string Body
        {
            get
            {
                return body;
            }
            set
            {
                body = value;
            }
        }

        public override String ToString()
        {
            return this.Body;
        }
    }

    public class NameBodyDefinition : BodyDefinition
    {
        private string name = "";

        public NameBodyDefinition()
        {
        }

        /// <summary>
        /// Splits at the first '=' only: "a=b=c" gives Name "a" and Body "b=c". Input "a" with no
        /// '=' leaves Body empty, and "a=" also gives an empty Body. A null argument throws.
        /// </summary>
        public NameBodyDefinition(string ValuePair)
        {
            string[] sArray = ValuePair.Split('=');

            Name = sArray[0];
            if (sArray.Length > 1)
            {
                Body = ValuePair.Substring(Name.Length + 1);
            }
        }

        [Browsable(true)]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Writes the Name=Body form that the string constructor parses, so an item survives a
        /// SetFromString/ToString round trip as long as its Name holds no '='.
        /// </summary>
        public override String ToString()
        {
            return Name + "=" + Body;
        }
    }

    public class NameBodyCollection : SpecialStringCollection
    {
        public NameBodyCollection()
        {
        }

        public NameBodyDefinition this[int Index]
        {
            get
            {
                return (NameBodyDefinition)List[Index];
            }
        }

        /// <summary>
        /// Each comma-text entry becomes one NameBodyDefinition parsed at its first '='.
        /// </summary>
        public override void AddItemFromString(string itemString)
        {
            List.Add(new NameBodyDefinition(itemString));
        }
    }

    /// <summary>
    /// Same single-string shape as BodyDefinition, but the value is exposed as Name and is still
    /// edited with MultiLineEditor.
    /// </summary>
    public class NameDefinition
    {
        private string name = "";

        public NameDefinition()
        {
        }

        public NameDefinition(string Value)
        {
            this.Name = Value;
        }

        [EditorAttribute(typeof(MultiLineEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public override String ToString()
        {
            return this.Name;
        }
    }

    public class NameCollection : SpecialStringCollection
    {
        public NameCollection()
        {
        }

        public NameDefinition this[int Index]
        {
            get
            {
                return (NameDefinition)List[Index];
            }
        }

        public override void AddItemFromString(string itemString)
        {
            List.Add(new NameDefinition(itemString));
        }
    }

    public class BodyCollection : SpecialStringCollection
    {
        public BodyCollection()
        {
        }

        public BodyDefinition this[int Index]
        {
            get
            {
                return (BodyDefinition)List[Index];
            }
        }

        public override void AddItemFromString(string itemString)
        {
            List.Add(new BodyDefinition(itemString));
        }
    }

    public class CardinalityConverter : StringListTypeConverter
    {
        public CardinalityConverter() : base()
        {
        }

        /// <summary>
        /// The four multiplicity strings shown, in this order, in the property grid's drop-down.
        /// </summary>
        public override string[] GetValues()
        {
            return new string[] { "0..1", "1", "0..*", "1..*" };
        }
    }

}
