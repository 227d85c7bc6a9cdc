/*
 * Turns an EcoClassList into XML text by building strings, one method per model type. EcoToString
 * wraps all classes in a Classes element, EcoClassToXml writes each class and calls the child
 * writers, and the alias writer in turn calls the alias-key and discriminator writers, so nesting
 * follows the object graph and each level indents two more spaces. Every line ends in CRLF, bool
 * values appear as True or False, and null strings become empty attribute values. The class writer
 * reads only each class's own lists, not the merged results of GetEcoKeys or
 * GetEcoTypeDiscriminators.
 */
namespace BraraNia.ObjectMapper.Tools
{

    /// <summary>
    /// Keeps no state, so one instance can convert any number of lists, and each method can be
    /// called alone to get just its fragment.
    /// </summary>
    public class EcoToXml
    {
        public EcoToXml()
        {
        }

        /// <summary>
        /// Takes nothing and returns an empty string; no other method here calls it.
        /// </summary>
        public string TestEcoToXml()
        {
            string xmlResult = "";
            return xmlResult;
        }

        /// <summary>
        /// Appends each class's fragment in list order between &lt;Classes&gt; and
        /// &lt;/Classes&gt;; an empty list gives just those two lines.
        /// </summary>
        public string EcoToString(Eco.EcoClassList ecoClassList)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("<Classes>\r\n");
            foreach (Eco.EcoClass ecoClass in ecoClassList.EcoClasses)
            {
                result.Append(this.EcoClassToXml(ecoClass));
            }
            result.Append("</Classes>\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        /// <summary>
        /// Children are written in a fixed order (aliases, keys, type discriminators, type
        /// conditions, attributes, single links), so elements are grouped by kind. Keys and type
        /// discriminators come from the class's own properties, so entries inherited through
        /// SuperClass do not appear.
        /// </summary>
        public string EcoClassToXml(Eco.EcoClass ecoClass)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // Indentation is two spaces for ClassDef, four for its direct children, six for alias
            // children and eight for columns.
            result.Append("  <ClassDef Name=\"" + ecoClass.Name + "\">\r\n");
            foreach (Eco.EcoAlias ecoAlias in ecoClass.EcoAliases)
            {
                result.Append(this.EcoAliasToXml(ecoAlias));
            }
            foreach (Eco.EcoKey ecoKey in ecoClass.EcoKeys)
            {
                result.Append(this.EcoKeyToXml(ecoKey));
            }
            foreach (Eco.EcoTypeDiscriminator ecoTypeDiscriminator in ecoClass.EcoTypeDiscriminators)
            {
                result.Append(this.EcoTypeDiscriminatorToXml(ecoTypeDiscriminator));
            }
            foreach (Eco.EcoTypeCondition ecoTypeCondition in ecoClass.EcoTypeConditions)
            {
                result.Append(this.EcoTypeConditionToXml(ecoTypeCondition));
            }
            foreach (Eco.EcoAttribute ecoAttribute in ecoClass.EcoAttributes)
            {
                result.Append(this.EcoAttributeToXml(ecoAttribute));
            }
            foreach (Eco.EcoSingleLink ecoSingleLink in ecoClass.EcoSingleLinks)
            {
                result.Append(this.EcoSingleLinkToXml(ecoSingleLink));
            }
            result.Append("  </ClassDef>\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        public string EcoAliasToXml(Eco.EcoAlias ecoAlias)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // Bools concatenated into the string use bool.ToString, e.g. IsMainId true gives
            // IsMainId="True".
            result.Append("    <AliasDef Name=\"" +
                ecoAlias.Name + "\"" +
                " Table=\"" + ecoAlias.Table +
                "\" ExtentRequiresDiscriminator=\"" + ecoAlias.ExtentRequiresDiscriminator +
                "\" IsMainId=\"" + ecoAlias.IsMainId + "\">\r\n");
            foreach (Eco.EcoAliasKey ecoAliasKey in ecoAlias.EcoAliasKeys)
            {
                result.Append(this.EcoAliasKeyToXml(ecoAliasKey));
            }
            foreach (Eco.EcoDiscriminator ecoDiscriminator in ecoAlias.EcoDiscriminators)
            {
                result.Append(this.EcoAliasDiscriminatorToXml(ecoDiscriminator));
            }
            result.Append("    </AliasDef>\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        /// <summary>
        /// Writes the key, discriminator and constant column groups in that order, each in list
        /// order, so columns from different groups never interleave.
        /// </summary>
        public string EcoAliasKeyToXml(Eco.EcoAliasKey ecoAliasKey)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("      <KeyImpl Name=\"" + ecoAliasKey.Name + "\"" +
                " IsAutoInc=\"" + ecoAliasKey.IsAutoInc.ToString() +
                "\">\r\n");
            foreach (Eco.EcoColumn ecoColumn in ecoAliasKey.KeyColumns)
            {
                result.Append(this.EcoAliasKeyKeyColumnToXml(ecoColumn));
            }
            foreach (Eco.EcoColumn ecoColumn in ecoAliasKey.DiscriminatorColumns)
            {
                result.Append(this.EcoAliasKeyDiscriminatorColumnToXml(ecoColumn));
            }
            foreach (Eco.EcoColumn ecoColumn in ecoAliasKey.ConstantColumns)
            {
                result.Append(this.EcoAliasKeyConstantColumnToXml(ecoColumn));
            }
            result.Append("      </KeyImpl>\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        /// <summary>
        /// Only the column's Name is written; Value, AllowNULL and Length are ignored here.
        /// </summary>
        public string EcoAliasKeyKeyColumnToXml(Eco.EcoColumn ecoColumn)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("        <KeyColumn Name=\"" + ecoColumn.Name + "\" />\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        /// <summary>
        /// Same shape as the key column writer, differing only in the element name.
        /// </summary>
        public string EcoAliasKeyDiscriminatorColumnToXml(Eco.EcoColumn ecoColumn)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("        <DiscriminatorColumn Name=\"" + ecoColumn.Name + "\" />\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        /// <summary>
        /// The only column writer that also emits Value, e.g. a column X with value 1 gives
        /// &lt;ConstantColumn Name="X" Value="1" /&gt;.
        /// </summary>
        public string EcoAliasKeyConstantColumnToXml(Eco.EcoColumn ecoColumn)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("        <ConstantColumn Name=\"" + ecoColumn.Name + "\"" +
                " Value=\"" + ecoColumn.Value + "\" />\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        public string EcoAliasDiscriminatorToXml(Eco.EcoDiscriminator ecoDiscriminator)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("      <Discriminator Name=\"" + ecoDiscriminator.Name + "\"" +
                " Column=\"" + ecoDiscriminator.Column + "\" />\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        /// <summary>
        /// Emits a self-closing element with no children; IsId prints as True or False.
        /// </summary>
        public string EcoKeyToXml(Eco.EcoKey ecoKey)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("    <KeyDef Name=\"" + ecoKey.Name + "\"" +
                " Signature=\"" + ecoKey.Signature + "\"" +
                " IsId=\"" + ecoKey.IsId + "\"" +
                " KeyMapper=\"" + ecoKey.KeyMapper + "\"/>\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        public string EcoTypeDiscriminatorToXml(Eco.EcoTypeDiscriminator ecoTypeDiscriminator)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("    <DiscriminatorDef Name=\"" +
                ecoTypeDiscriminator.Name + "\" Signature=\"" +
                ecoTypeDiscriminator.Signature + "\" />\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        /// <summary>
        /// DiscriminatorName goes into the Name attribute, so the XML attribute names differ from
        /// the model's property names.
        /// </summary>
        public string EcoTypeConditionToXml(Eco.EcoTypeCondition ecoTypeCondition)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("    <DiscriminatorValue Name=\"" + ecoTypeCondition.DiscriminatorName +
                "\" Value=\"" + ecoTypeCondition.Value +
                "\" IsFinal=\"" + ecoTypeCondition.IsFinal +
                "\" />\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        public string EcoAttributeToXml(Eco.EcoAttribute ecoAttribute)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();

            // Joins column names with ", " and then strips the trailing separator: columns A and B
            // build "A, B, ", and Substring keeps the first 4 characters, "A, B". With no columns
            // the string stays empty and Columns="" is written.
            string listOfColumns = "";
            foreach (Eco.EcoColumn ecoColumn in ecoAttribute.Columns)
            {
                listOfColumns = listOfColumns + ecoColumn.Name + ", ";
            }
            if (listOfColumns.Length > 0)
                listOfColumns = listOfColumns.Substring(0, listOfColumns.Length - 2);
            // AliasName is written as the Alias attribute and Length verbatim; IsPseudo is not
            // written.
            result.Append("    <AttributeDef Name=\"" + ecoAttribute.Name + "\" Alias=\"" + ecoAttribute.AliasName +
                "\" Columns=\"" + listOfColumns + "\" AttributeMapper=\"" + ecoAttribute.AttributeMapper +
                "\" AllowNULL=\"" + ecoAttribute.AllowNULL + "\" Length=\"" + ecoAttribute.Length +
                "\" />\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

        /// <summary>
        /// Joins columns the same way as EcoAttributeToXml; since IsConstrained starts true in the
        /// model, a new link prints IsConstrained="True".
        /// </summary>
        public string EcoSingleLinkToXml(Eco.EcoSingleLink ecoSingleLink)
        {
            string xmlResult;

            System.Text.StringBuilder result = new System.Text.StringBuilder();

            string listOfColumns = "";
            foreach (Eco.EcoColumn ecoColumn in ecoSingleLink.Columns)
            {
                listOfColumns = listOfColumns + ecoColumn.Name + ", ";
            }
            if (listOfColumns.Length > 0)
                listOfColumns = listOfColumns.Substring(0, listOfColumns.Length - 2);
            result.Append("    <SingleLinkDef Name=\"" + ecoSingleLink.Name + "\" Alias=\"" + ecoSingleLink.AliasName +
                "\" Columns=\"" + listOfColumns + "\" Key=\"" + ecoSingleLink.Key +
                "\" IsConstrained=\"" + ecoSingleLink.IsConstrained +
                "\"/>\r\n");
            xmlResult = result.ToString();
            return xmlResult;
        }

    }

}
