/*
 * Holds an in-memory model of class mappings: each EcoClass carries lists of aliases, keys, type
 * discriminators, type conditions, attributes and single links, and an EcoClassList gathers the
 * classes. Aliases nest alias keys and discriminators, while alias keys, attributes and single
 * links nest EcoColumn objects. The collections are untyped ArrayLists, so element types are fixed
 * only by the casts of the code that walks them, and a wrong element fails there with
 * InvalidCastException. Apart from EcoClass, which can merge its superclass's keys and type
 * discriminators, the types only store values for a writer such as EcoToXml to read.
 */
namespace BraraNia.ObjectMapper.Tools.Eco
{
    /// <summary>
    /// Written by EcoToXml as an AliasDef element carrying Name, Table and both flags, with its
    /// alias keys and discriminators nested inside.
    /// </summary>
    public class EcoAlias
    {
        private string m_Name;
        private string m_Table;
        private bool m_ExtentRequiresDiscriminator;
        /// <summary>
        /// Like the other bool fields here it starts false, so an untouched alias is written with
        /// IsMainId="False".
        /// </summary>
        private bool m_IsMainId;

        /// <summary>
        /// Holds EcoAliasKey items; both lists start empty, and the setter stores the caller's list
        /// by reference, so later changes to that list show up here.
        /// </summary>
        private System.Collections.ArrayList m_EcoAliasKeys = new System.Collections.ArrayList();
        /// <summary>
        /// Holds EcoDiscriminator items, each written with its Name and Column.
        /// </summary>
        private System.Collections.ArrayList m_EcoDiscriminators = new System.Collections.ArrayList();

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Table
        {
            get { return m_Table; }
            set { m_Table = value; }
        }

        public bool ExtentRequiresDiscriminator
        {
            get { return m_ExtentRequiresDiscriminator; }
            set { m_ExtentRequiresDiscriminator = value; }
        }

        public System.Collections.ArrayList EcoAliasKeys
        {
            get { return m_EcoAliasKeys; }
            set { m_EcoAliasKeys = value; }
        }

        public System.Collections.ArrayList EcoDiscriminators
        {
            get { return m_EcoDiscriminators; }
            set { m_EcoDiscriminators = value; }
        }

        public bool IsMainId
        {
            get { return m_IsMainId; }
            set { m_IsMainId = value; }
        }

    }

    /// <summary>
    /// Keeps its columns in three separate lists, which the writer emits as KeyColumn,
    /// DiscriminatorColumn and ConstantColumn elements in that order.
    /// </summary>
    public class EcoAliasKey
    {

        private string m_Name;
        private bool m_IsAutoInc;

        /// <summary>
        /// Items are EcoColumn; only their Name is written for key and discriminator columns.
        /// </summary>
        private System.Collections.ArrayList m_KeyColumns = new System.Collections.ArrayList();
        private System.Collections.ArrayList m_DiscriminatorColumns = new System.Collections.ArrayList();
        /// <summary>
        /// The only column list whose items also have their Value written.
        /// </summary>
        private System.Collections.ArrayList m_ConstantColumns = new System.Collections.ArrayList();

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public bool IsAutoInc
        {
            get { return m_IsAutoInc; }
            set { m_IsAutoInc = value; }
        }

        public System.Collections.ArrayList KeyColumns
        {
            get { return m_KeyColumns; }
            set { m_KeyColumns = value; }
        }

        public System.Collections.ArrayList DiscriminatorColumns
        {
            get { return m_DiscriminatorColumns; }
            set { m_DiscriminatorColumns = value; }
        }

        public System.Collections.ArrayList ConstantColumns
        {
            get { return m_ConstantColumns; }
            set { m_ConstantColumns = value; }
        }
    }

    /// <summary>
    /// Written as one AttributeDef element whose Columns become a single comma-separated attribute
    /// built from each column's Name.
    /// </summary>
    public class EcoAttribute
    {
        private string m_Name;
        private string m_AliasName;

        private System.Collections.ArrayList m_Columns = new System.Collections.ArrayList();
        private string m_AttributeMapper;
        private bool m_AllowNULL;
        /// <summary>
        /// Kept as text and written verbatim, so a null Length gives Length="" rather than a
        /// number.
        /// </summary>
        private string m_Length;
        /// <summary>
        /// Not written by EcoAttributeToXml, so it has no effect on the XML output.
        /// </summary>
        private bool m_IsPseudo;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string AliasName
        {
            get { return m_AliasName; }
            set { m_AliasName = value; }
        }

        public System.Collections.ArrayList Columns
        {
            get { return m_Columns; }
            set { m_Columns = value; }
        }

        public string AttributeMapper
        {
            get { return m_AttributeMapper; }
            set { m_AttributeMapper = value; }
        }

        public bool AllowNULL
        {
            get { return m_AllowNULL; }
            set { m_AllowNULL = value; }
        }

        public string Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        public bool IsPseudo
        {
            get { return m_IsPseudo; }
            set { m_IsPseudo = value; }
        }

    }

    /// <summary>
    /// Root of one class description; SuperClass links to a parent EcoClass whose keys and type
    /// discriminators the Get methods merge in.
    /// </summary>
    public class EcoClass
    {

        private string m_Name;
        private System.Collections.ArrayList m_EcoAliases = new System.Collections.ArrayList();
        private System.Collections.ArrayList m_EcoTypeDiscriminators = new System.Collections.ArrayList();
        private System.Collections.ArrayList m_EcoTypeConditions = new System.Collections.ArrayList();
        private System.Collections.ArrayList m_EcoKeys = new System.Collections.ArrayList();
        private System.Collections.ArrayList m_EcoSingleLinks = new System.Collections.ArrayList();
        private System.Collections.ArrayList m_EcoAttributes = new System.Collections.ArrayList();
        /// <summary>
        /// Null means no parent; only this one level is consulted by GetEcoKeys and
        /// GetEcoTypeDiscriminators.
        /// </summary>
        private EcoClass m_SuperClass;

        public EcoClass SuperClass
        {
            get { return m_SuperClass; }
            set { m_SuperClass = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public System.Collections.ArrayList EcoAliases
        {
            get { return m_EcoAliases; }
            set { m_EcoAliases = value; }
        }

        public System.Collections.ArrayList EcoTypeDiscriminators
        {
            get { return m_EcoTypeDiscriminators; }
            set { m_EcoTypeDiscriminators = value; }
        }

        public System.Collections.ArrayList EcoTypeConditions
        {
            get { return m_EcoTypeConditions; }
            set { m_EcoTypeConditions = value; }
        }

        public System.Collections.ArrayList EcoKeys
        {
            get { return m_EcoKeys; }
            set { m_EcoKeys = value; }
        }

        public System.Collections.ArrayList EcoSingleLinks
        {
            get { return m_EcoSingleLinks; }
            set { m_EcoSingleLinks = value; }
        }

        public System.Collections.ArrayList EcoAttributes
        {
            get { return m_EcoAttributes; }
            set { m_EcoAttributes = value; }
        }



        /// <summary>
        /// Returns a new list with this class's keys first and the direct superclass's own keys
        /// after, e.g. own [A] and parent [B, C] give [A, B, C]. Clone makes a shallow copy, so
        /// adding to the result leaves m_EcoKeys unchanged while the EcoKey objects are shared.
        /// Because the parent's EcoKeys property is read rather than its GetEcoKeys, a
        /// grandparent's keys are not included.
        /// </summary>
        public System.Collections.ArrayList GetEcoKeys()
        {

            System.Collections.ArrayList ecoKeys = (System.Collections.ArrayList)m_EcoKeys.Clone();

            if (m_SuperClass != null)
            {
                // Each element is cast to EcoKey here, so any other object in the parent's list
                // throws InvalidCastException.
                foreach (EcoKey ecoKey in m_SuperClass.EcoKeys)
                {
                    ecoKeys.Add(ecoKey);
                }
            }
            return ecoKeys;

        }

        /// <summary>
        /// Same merge as GetEcoKeys for type discriminators: own entries first, then the direct
        /// parent's own list, with the same one-level reach and shallow copy.
        /// </summary>
        public System.Collections.ArrayList GetEcoTypeDiscriminators()
        {

            System.Collections.ArrayList ecoTypeDiscriminators = (System.Collections.ArrayList)m_EcoTypeDiscriminators.Clone();

            if (m_SuperClass != null)
            {
                foreach (EcoTypeDiscriminator ecoTypeDiscriminator in m_SuperClass.EcoTypeDiscriminators)
                {
                    ecoTypeDiscriminators.Add(ecoTypeDiscriminator);
                }
            }
            return ecoTypeDiscriminators;

        }

    }

    /// <summary>
    /// Top-level container that EcoToXml.EcoToString walks, reading each item as EcoClass.
    /// </summary>
    public class EcoClassList
    {
        private System.Collections.ArrayList m_EcoClasses = new System.Collections.ArrayList();

        public System.Collections.ArrayList EcoClasses
        {
            get { return m_EcoClasses; }
            set { m_EcoClasses = value; }
        }
    }

    /// <summary>
    /// Column reference used by alias keys, attributes and single links; which fields get written
    /// depends on the list that holds it, and Value is written only for constant columns.
    /// </summary>
    public class EcoColumn
    {
        private string m_Name;
        private string m_Value;
        /// <summary>
        /// AllowNULL and Length are never read by EcoToXml; attributes carry their own AllowNULL
        /// and Length instead.
        /// </summary>
        private bool m_AllowNULL;
        private string m_Length;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public bool AllowNULL
        {
            get { return m_AllowNULL; }
            set { m_AllowNULL = value; }
        }

        public string Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }


    }

    public class EcoDiscriminator
    {
        private string m_Name;
        private string m_Column;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }
    }

    /// <summary>
    /// Written as a self-closing KeyDef element with all four values, IsId appearing as True or
    /// False.
    /// </summary>
    public class EcoKey
    {
        private string m_Name;
        private string m_Signature;
        private bool m_IsId;
        private string m_KeyMapper;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Signature
        {
            get { return m_Signature; }
            set { m_Signature = value; }
        }

        public bool IsId
        {
            get { return m_IsId; }
            set { m_IsId = value; }
        }

        public string KeyMapper
        {
            get { return m_KeyMapper; }
            set { m_KeyMapper = value; }
        }

    }

    /// <summary>
    /// Written as a SingleLinkDef element; its Columns are joined by name the same way as an
    /// attribute's.
    /// </summary>
    public class EcoSingleLink
    {
        private string m_Name;
        private string m_AliasName;
        private System.Collections.ArrayList m_Columns = new System.Collections.ArrayList();
        private string m_Key;
        /// <summary>
        /// Starts true, unlike the other bool fields which default to false, so a new link is
        /// written with IsConstrained="True" unless cleared.
        /// </summary>
        private bool m_IsConstrained = true;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string AliasName
        {
            get { return m_AliasName; }
            set { m_AliasName = value; }
        }

        public System.Collections.ArrayList Columns
        {
            get { return m_Columns; }
            set { m_Columns = value; }
        }

        public string Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        public bool IsConstrained
        {
            get { return m_IsConstrained; }
            set { m_IsConstrained = value; }
        }

    }

    /// <summary>
    /// Written as a DiscriminatorValue element; DiscriminatorName is plain text and becomes that
    /// element's Name attribute.
    /// </summary>
    public class EcoTypeCondition
    {
        private string m_DiscriminatorName;
        private bool m_IsFinal;
        private string m_Value;

        public string DiscriminatorName
        {
            get { return m_DiscriminatorName; }
            set { m_DiscriminatorName = value; }
        }

        public bool IsFinal
        {
            get { return m_IsFinal; }
            set { m_IsFinal = value; }
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }

    /// <summary>
    /// Name and Signature are written verbatim in a DiscriminatorDef element.
    /// </summary>
    public class EcoTypeDiscriminator
    {
        private string m_Name;
        private string m_Signature;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Signature
        {
            get { return m_Signature; }
            set { m_Signature = value; }
        }

    }

}
