/*
 * Binds editor controls to the tagged values of a model element through an ElementHandle. For each
 * default tagged value of a UML class, InitHandle adds a text column prefixed TV_ and a boolean
 * column prefixed BTV_, named after the tag with dots turned into underscores. The Bind and
 * InitCombo helpers build the same names, so they target the columns that InitHandle created.
 */
using System;
using System.Windows.Forms;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.UmlRt;
using Eco.UmlRt.Impl;

namespace Eco.ModelEditor
{
    public class GuiUtils
    {
        private static void InternalBind(Control c, ElementHandle h, string prop, string col)
        {
            c.DataBindings.Add(new Binding(prop, h, col));
        }

        public static void InitCombo(ComboBox combo, string[] items, ElementHandle h, string tag)
        {
            combo.Items.Clear();
            combo.Items.AddRange(items);
            // DropDownList limits the text to the given items, and that text is bound to the tag's
            // text column.
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            InternalBind(combo, h, "Text", "TV_" + tag.Replace(".", "_"));
        }

        public static void Bind(TextBox tb, ElementHandle h, string tag)
        {
            InternalBind(tb, h, "Text", "TV_" + tag.Replace(".", "_"));
        }
        public static void Bind(CheckBox cb, ElementHandle h, string tag)
        {
            InternalBind(cb, h, "Checked", "BTV_" + tag.Replace(".", "_"));
        }

        public static void InitHandle(ElementHandle h, string umlClassName)
        {
            ITaggedValueCollection defaultCol = DefaultTaggedValues.GetDefaultForUmlClassName(umlClassName);
            foreach (ITaggedValue tvdef in defaultCol)
            {
                OclColumn oc = new OclColumn();
                oc.Expression = String.Format(
                           "self.TaggedValue->select(tag='{0}')->first.Value", tvdef.Tag);
                oc.Name = "TV_" + tvdef.Tag.Replace(".", "_");
                h.Columns.Add(oc);

                oc = new OclColumn();
                // True only when the value is the string 'True', which gives check boxes a boolean
                // to bind to.
                oc.Expression = String.Format(
                           "self.TaggedValue->select(tag='{0}')->first.Value = 'True'", tvdef.Tag);
                oc.Name = "BTV_" + tvdef.Tag.Replace(".", "_");
                h.Columns.Add(oc);
            }
        }
    }
}
