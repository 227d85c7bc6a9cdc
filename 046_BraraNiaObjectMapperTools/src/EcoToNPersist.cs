namespace BraraNia.ObjectMapper.Tools
{
    using System;
    using System.Collections;
    using System.Reflection;
    using BraraNia.NPersist.Framework;
    using BraraNia.NPersist.Framework.Mapping;
    using BraraNia.ObjectMapper.Tools.Eco;
    using Microsoft.VisualBasic;

    /// <summary>
    /// Generates a DomainMap based on an EcoClassList.
    /// </summary>
    public class EcoToNPersist
    {
        /// <summary>
        /// KeepManyManyClasses is not read by Generate; link classes are always split off.
        /// </summary>
        public bool KeepManyManyClasses;
        public bool GenerateSource;
        public bool GenerateInverse;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EcoToNPersist() : base()
        {
            this.KeepManyManyClasses = false;
            this.GenerateSource = true;
            this.GenerateInverse = true;
        }

        /// <summary>
        /// Creates and returns a generated DomainMap based the info in an EcoClassList.
        /// </summary>
        /// <param name="ecoClassList">The EcoClassList to base the DomainMap on.</param>
        /// <param name="name">The name to give the generated DomainMap.</param>
        public IDomainMap Generate(Assembly asm, string rootNamespace, EcoClassList ecoClassList, string name, IList manyManyClasses)
        {
            if (asm != null)
            {
                // Set up superclass references from the .NET inheritance in the assembly.
                this.SetupEcoInheritance(asm, rootNamespace, ecoClassList);
            }
            IDomainMap domainMap = new DomainMap();
            domainMap.Name = name;
            domainMap.RootNamespace = rootNamespace;
            IList classes = new ArrayList();
            // Link classes are split off first, so no class map is ever built for them. They are
            // passed back to the caller through manyManyClasses, which must not be null.
            foreach (EcoClass ecoClass in ecoClassList.EcoClasses)
            {
                if (IsManyManyLinkClass(ecoClass))
                {
                    manyManyClasses.Add(ecoClass);
                    continue;
                }
                classes.Add(ecoClass);
            }
            // Three passes, in order. All class maps must exist before InheritsClass is set, and
            // inheritance must be set before filling. EcoMainIdAliasToNPersist asks
            // GetInheritedClassMap to decide whether to add id properties.
            foreach (EcoClass ecoClass in classes)
            {
                this.EcoClassToNPersist(asm, domainMap, ecoClassList, ecoClass);
            }
            foreach (EcoClass ecoClass in classes)
            {
                this.SetClassMapInheritance(domainMap, ecoClass);
            }
            foreach (EcoClass ecoClass in classes)
            {
                this.EcoFillClassToNPersist(asm, domainMap, ecoClassList, ecoClass);
            }
            if (this.GenerateSource)
            {
                // Create a source map to match the domain map. This can be used
                // to recreate the database (tables) if the model and/or database change.
                ISourceMap sourceMap = new SourceMap();
                sourceMap.Name = domainMap.Name + "Source";
                sourceMap.DomainMap = domainMap;
                // The domain refers to its source map by name.
                domainMap.Source = sourceMap.Name;
                ClassesToTables converter = new ClassesToTables();
                IDomainMap tableDomain = new DomainMap();
                // Tables are generated into a copy, then merged back. The primary and foreign keys
                // end up in the class domain as well.
                domainMap.Copy(tableDomain);
                converter.GenerateTablesForClasses(domainMap, tableDomain, true);
                // Merge primary keys and foreign keys from table domain into class domain.
                DomainMerger.MergeDomains(domainMap, tableDomain);
            }
            if (asm != null)
            {
                // Setup usage of .NET inheritance types.
                this.SetupEcoInheritanceTypes(domainMap);
            }
            return domainMap;
        }

        /// <summary>
        /// Checks if the specified class is a 'many-many' link class.
        /// It must have no attributes, at least two single links, and the columns of the single links
        /// must match the key columns of its aliases exactly.
        /// </summary>
        /// <param name="ecoClass">The EcoClass to examine.</param>
        public bool IsManyManyLinkClass(EcoClass ecoClass)
        {
            // A 'many-many' link class may not have any attributes.
            if (ecoClass.EcoAttributes.Count > 0)
            {
                return false;
            }
            // A 'many-many' link class must have at least two single links.
            if (ecoClass.EcoSingleLinks.Count < 2)
            {
                return false;
            }
            // Collect the key columns of all aliases.
            Hashtable htColumns = new Hashtable();
            foreach (EcoAlias ecoAlias in ecoClass.EcoAliases)
            {
                foreach (EcoAliasKey ecoAliasKey in ecoAlias.EcoAliasKeys)
                {
                    foreach (EcoColumn ecoColumn in ecoAliasKey.KeyColumns)
                    {
                        // Keyed by column name, so a column shared by several alias keys is
                        // counted once.
                        htColumns[ecoColumn.Name] = ecoColumn;
                    }
                }
            }
            // Check single links columns, to make sure that all columns from single links and
            // all columns from aliases matches up exactly.
            foreach (EcoSingleLink ecoSingleLink in ecoClass.EcoSingleLinks)
            {
                foreach (EcoColumn ecoColumn in ecoSingleLink.Columns)
                {
                    // Each removal consumes a column. If two single links use the same column, the
                    // second one fails the test.
                    if (htColumns.ContainsKey(ecoColumn.Name))
                    {
                        // Found column in alias, remove it(to indicate that is has been found in the single link as well)
                        htColumns.Remove(ecoColumn.Name);
                    }
                    else
                    {
                        // Column was not in alias, fail.
                        return false;
                    }
                }
            }
            // Check that no alias key columns are left without a matching single link column.
            if (htColumns.Count > 0)
            {
                return false;
            }
            return true;
        }

        public void EcoClassToNPersist(Assembly asm, IDomainMap domainMap, EcoClassList ecoClassList, EcoClass ecoClass)
        {
            IClassMap classMap = new ClassMap();
            classMap.Name = ecoClass.Name;
            classMap.DomainMap = domainMap;
        }

        public void EcoFillClassToNPersist(Assembly asm, IDomainMap domainMap, EcoClassList ecoClassList, EcoClass ecoClass)
        {
            // Get hold of the already imported class map.
            IClassMap classMap = null;
            foreach (IClassMap classMap2 in domainMap.ClassMaps)
            {
                if (classMap2.Name == ecoClass.Name)
                {
                    classMap = classMap2;
                    break;
                }
            }
            // Import the id columns (and Alias maps) from the EcoClass
            foreach (EcoAlias ecoAlias in ecoClass.EcoAliases)
            {
                // The '|' operator evaluates both sides. A class with a single alias treats it as
                // the main id alias even when IsMainId is not set.
                if (ecoAlias.IsMainId | (ecoClass.EcoAliases.Count == 1))
                {
                    this.EcoMainIdAliasToNPersist(asm, classMap, ecoClassList, ecoClass, ecoAlias);
                }
                else
                {
                    this.EcoAliasToNPersist(asm, classMap, ecoAlias);
                }
            }
            // Import the attribute columns (and Attribute maps) from the EcoClass
            foreach (EcoAttribute ecoAttribute in ecoClass.EcoAttributes)
            {
                this.EcoAttributeToNPersist(asm, classMap, ecoClassList, ecoClass, ecoAttribute);
            }
            // Import the reference (and ObjectRef maps) from the EcoClass
            foreach (EcoSingleLink ecoSingleLink in ecoClass.EcoSingleLinks)
            {
                this.EcoSingleLinkToNPersist(asm, classMap, ecoClassList, ecoClass, ecoSingleLink);
            }
        }

        public void EcoMainIdAliasToNPersist(Assembly asm, IClassMap classMap, EcoClassList ecoClassList, EcoClass ecoClass, EcoAlias ecoAlias)
        {
            // Copy Table info from EcoAlias to ClassMap
            classMap.Table = ecoAlias.Table;
            // Handle any EcoDiscriminators (in main id alias).
            {
                // Only the first discriminator becomes the TypeColumn and TypeValue. The rest are
                // kept as XML meta data.
                bool firstDisc = true;
                foreach (EcoDiscriminator ecoDiscriminator in ecoAlias.EcoDiscriminators)
                {
                    if (firstDisc)
                    {
                        // Handle the first discriminator as a ClassMap TypeColumn.
                        firstDisc = false;
                        classMap.TypeColumn = ecoDiscriminator.Column;
                        foreach (EcoTypeCondition ecoTypeCondition in ecoClass.EcoTypeConditions)
                        {
                            if (ecoTypeCondition.DiscriminatorName == ecoDiscriminator.Name)
                            {
                                // The first type condition whose DiscriminatorName matches
                                // supplies the value. If none matches, TypeValue is left as it
                                // was.
                                classMap.TypeValue = ecoTypeCondition.Value;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Add an Discriminator description to the ClassMap's Meta Data.
                        this.EcoDiscriminatorToNPersist(asm, classMap, ecoDiscriminator);
                    }
                }
            }
            // Determine if storage is in superclass if exists.
            IClassMap superMap = classMap.GetInheritedClassMap();
            // A subclass stores its identity through its superclass, so no id properties are added
            // here. The table and discriminator settings above still apply.
            if (superMap != null)
            {
                return;
            }
            // Handle the EcoAliasKey(s) of main id alias as actual id columns, relating to the EcoKeys of
            // the EcoClass.
            ArrayList columnNames = new ArrayList();
            TablesToClasses t2c = new TablesToClasses();
            EcoKey ecoKey = null;
            foreach (EcoAliasKey ecoAliasKey in ecoAlias.EcoAliasKeys)
            {
                // columnNames is reused for each alias key, so it is cleared first. Otherwise
                // signatures from the previous key would shift the indexes.
                columnNames.Clear();
                // Find the EcoKey that matches the EcoAliasKey (this EcoKey contains the column signatures)
                bool foundKeyAndSignatures = false;
                foreach (EcoKey key in ecoClass.GetEcoKeys())
                {
                    ecoKey = key;
                    if (ecoKey.Name == ecoAliasKey.Name)
                    {
                        // Found EcoKey that mathces EcoAliasKey
                        foundKeyAndSignatures = true;
                        // Create a list of all comma separated signatures for that EcoKey.
                        string signature = ecoKey.Signature;
                        // An empty or null signature leaves columnNames empty. The count check
                        // below then throws unless the alias key has no columns.
                        if (Strings.Len(signature) > 0)
                        {
                            // Signatures are matched to key columns by position, so the n-th
                            // signature gives the datatype of the n-th key column. For example,
                            // "Int32, Customer" gives Int32 for column 0 and Customer for column
                            // 1.
                            string[] arrSignatures = signature.Split(',');
                            foreach (string s in arrSignatures)
                            {
                                var signature2 = Strings.Trim(s);
                                columnNames.Add(signature2);
                            }
                        }
                        break;
                    }
                }
                if (!foundKeyAndSignatures)
                {
                    // Every alias key of the main id alias must have an EcoKey of the same name.
                    throw new Exception("Could not find any key in class '"
                    + ecoClass.Name + "' that matches Key '"
                    + ecoAliasKey.Name + "' of Alias '"
                    + ecoAlias.Name + "'!");
                }
                // We must have found a matching key with signature, make sure the number of key columns (related
                // to signatures) match up with the number ofcolumns in the EcoAliasKey.
                if (columnNames.Count != ecoAliasKey.KeyColumns.Count)
                {
                    throw new Exception("Number of signatures in Key '"
                    + ecoKey.Name + "' did not match number of Key Columns in Key '"
                    + ecoAliasKey.Name + "' of Alias '"
                    + ecoAlias.Name + "'!");
                }
                // Setup a normal property map for each key column.
                long index = 0;
                foreach (EcoColumn ecoColumn in ecoAliasKey.KeyColumns)
                {
                    // Get the datatype for the property map from the signature.
                    string dataType = Convert.ToString(columnNames[(int)index]);
                    IPropertyMap propertyMap = new PropertyMap();
                    // Check if the datatype names a class, in that case name it as a reference!
                    EcoClass referenceClass = null;
                    // A signature that equals the name of a modelled class makes this key column a
                    // many-to-one reference.
                    foreach (EcoClass class2 in ecoClassList.EcoClasses)
                    {
                        if (class2.Name == dataType)
                        {
                            referenceClass = class2;
                            break;
                        }
                    }
                    string name;
                    bool isRef = false;
                    if (referenceClass != null)
                    {
                        isRef = true;
                    }
                    name = t2c.GetPropertyNameForColumn(ecoColumn.Name, true, isRef);
                    propertyMap.Name = name;
                    propertyMap.Accessibility = AccessibilityEnum.Public;
                    propertyMap.IsIdentity = true;
                    // IdentityIndex follows the order of the alias key columns, starting at 0 for
                    // each key.
                    propertyMap.IdentityIndex = (int)index;
                    propertyMap.Column = ecoColumn.Name;
                    propertyMap.DataType = dataType;
                    propertyMap.ClassMap = classMap;
                    if (isRef)
                    {
                        propertyMap.ReferenceType = ReferenceTypeEnum.ManyToOne;
                    }
                    index = index + 1;
                }
            }
        }

        public void EcoAliasToNPersist(Assembly asm, IClassMap classMap, EcoAlias ecoAlias)
        {
            string metaDataName = "Eco.AdditionalAliases";
            string xml = Convert.ToString(classMap.GetMetaData(metaDataName));
            EcoToXml e2x = new EcoToXml();
            string ecoAliasXml = e2x.EcoAliasToXml(ecoAlias);
            // Convert.ToString of a null object gives an empty string, not null. The concatenation
            // below then handles both cases. XML fragments are appended one after another in alias
            // order.
            if ((xml == null))
            {
                classMap.SetMetaData(metaDataName, ecoAliasXml);
            }
            else
            {
                classMap.SetMetaData(metaDataName, (xml + ecoAliasXml));
            }
        }

        public void EcoDiscriminatorToNPersist(Assembly asm, IClassMap classMap, EcoDiscriminator ecoDiscriminator)
        {
            string metaDataName = "Eco.AdditionalMainIdAliasDiscriminators";
            string xml = Convert.ToString(classMap.GetMetaData(metaDataName));
            EcoToXml e2x = new EcoToXml();
            string ecoDiscrXml = e2x.EcoAliasDiscriminatorToXml(ecoDiscriminator);
            // Same pattern as the additional aliases. Discriminators after the first are appended
            // in order.
            if ((xml == null))
            {
                classMap.SetMetaData(metaDataName, ecoDiscrXml);
            }
            else
            {
                classMap.SetMetaData(metaDataName, (xml + ecoDiscrXml));
            }
        }

        public void EcoAttributeToNPersist(Assembly asm, IClassMap classMap, EcoClassList ecoClassList, EcoClass ecoClass, EcoAttribute ecoAttribute)
        {
            // An existing property map of the same name is left as it is.
            IPropertyMap propertyMap = classMap.GetPropertyMap(ecoAttribute.Name);
            if ((propertyMap != null))
            {
            }
            else
            {
                propertyMap = new PropertyMap();
                propertyMap.Name = ecoAttribute.Name;
                propertyMap.Accessibility = AccessibilityEnum.Public;
                propertyMap.ClassMap = classMap;
                // Only the first column of the attribute is mapped. An attribute with no columns
                // gets no Column.
                foreach (EcoColumn ecoColumn in ecoAttribute.Columns)
                {
                    propertyMap.Column = ecoColumn.Name;
                    break;
                }
                if (asm != null)
                {
                    string className = classMap.Name;
                    if (Strings.Len(classMap.DomainMap.RootNamespace) > 0)
                    {
                        className = classMap.DomainMap.RootNamespace + "." + className;
                    }
                    // DataType is filled only when the assembly has a type named
                    // RootNamespace.ClassName with a property of the attribute's name. Otherwise
                    // it stays unset.
                    System.Type t = asm.GetType(className);
                    if (t != null)
                    {
                        PropertyInfo p = t.GetProperty(propertyMap.Name);
                        if (p != null)
                        {
                            propertyMap.DataType = p.PropertyType.ToString();
                        }
                    }
                }
            }
        }

        public void EcoSingleLinkToNPersist(Assembly asm, IClassMap classMap, EcoClassList ecoClassList, EcoClass ecoClass, EcoSingleLink ecoSingleLink)
        {
            IPropertyMap propertyMap = classMap.GetPropertyMap(ecoSingleLink.Name);
            if ((propertyMap != null))
            {
            }
            else
            {
                string rootNs = classMap.DomainMap.RootNamespace;
                propertyMap = new PropertyMap();
                propertyMap.Name = ecoSingleLink.Name;
                propertyMap.Accessibility = AccessibilityEnum.Public;
                // Single links always map as many-to-one. The datatype comes only from the
                // assembly property's type.
                propertyMap.ReferenceType = ReferenceTypeEnum.ManyToOne;
                propertyMap.ClassMap = classMap;
                if (asm != null)
                {
                    string className = classMap.Name;
                    if (Strings.Len(rootNs) > 0)
                    {
                        className = rootNs + "." + className;
                    }
                    System.Type t = asm.GetType(className);
                    if (t != null)
                    {
                        PropertyInfo p = t.GetProperty(propertyMap.Name);
                        if (p != null)
                        {
                            string dataType = p.PropertyType.ToString();
                            // Remove root namespace from datatype string, if possible
                            dataType = this.FixDataType(rootNs, dataType);
                            propertyMap.DataType = dataType;
                            // An inverse property is generated only when the datatype is known
                            // from the assembly.
                            if (this.GenerateInverse)
                            {
                                TablesToClasses t2c = new TablesToClasses();
                                t2c.GenerateInverseProperty(propertyMap);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries to remove begin part of datatype fully qualified name, based
        /// on a matching root namespace.
        /// </summary>
        /// <param name="rootNs">The root namespace that is part of the begin of the datatype.</param>
        /// <param name="dataType">The datatype to remove root namespace from.</param>
        public string FixDataType(string rootNs, string dataType)
        {
            // With no root namespace the datatype is returned unchanged.
            if (Strings.Len(rootNs) < 1)
            {
                return dataType;
            }
            string[] ns1 = rootNs.Split('.');
            string[] ns2 = dataType.Split('.');
            string newNs = "";
            int stop = Information.UBound(ns1, 1);
            // Caps the shared prefix so the last segment of dataType, the type name itself, is
            // never compared and always kept. For example, "A.B" against "A.B.C" gives stop 1 and
            // compares "A" and "B" only.
            if (stop > (Information.UBound(ns2, 1) - 1))
            {
                stop = Information.UBound(ns2, 1) - 1;
            }
            for (int i = 0; i <= stop; i++)
            {
                // Segments are compared by position, so a segment is dropped only where both names
                // agree at the same index. Segments that differ are kept, and matching ones after
                // them are still dropped. For example, "A.B" against "X.B.C" gives "X.C".
                if (!string.Equals(ns1[i], ns2[i]))
                {
                    newNs = newNs + ns2[i] + ".";
                }
            }
            for (int i = stop + 1, stopi = Information.UBound(ns2, 1); i <= stopi; i++)
            {
                newNs = newNs + ns2[i] + ".";
            }
            // Drops the trailing dot. dataType always has at least one segment, so newNs is never
            // empty here.
            newNs = Strings.Left(newNs, Strings.Len(newNs) - 1);
            return newNs;
        }

        public void EcoClassInheritanceToNPersist(Assembly asm, IClassMap classMap, EcoClassList ecoClassList, EcoClass ecoClass)
        {
            if ((asm != null))
            {
                string className = classMap.Name;
                if (Strings.Len(classMap.DomainMap.RootNamespace) > 0)
                {
                    className = classMap.DomainMap.RootNamespace + "." + className;
                }
                System.Type t = asm.GetType(className);
            }
        }

        /// <summary>
        /// Creates EcoClass superclass references based on the .NET inheritance of
        /// the classes in the assembly.
        /// </summary>
        public void SetupEcoInheritance(Assembly asm, string rootNamespace, EcoClassList ecoClassList)
        {
            foreach (EcoClass ecoClass in ecoClassList.EcoClasses)
            {
                string className = ecoClass.Name;
                if (Strings.Len(rootNamespace) > 0)
                {
                    className = rootNamespace + "." + className;
                }
                System.Type t = asm.GetType(className);
                if (t != null)
                {
                    // Only the direct base type is matched. A class whose base is not a modelled
                    // class in the same root namespace gets no SuperClass.
                    string baseType = t.BaseType.ToString();
                    foreach (EcoClass ecoClass2 in ecoClassList.EcoClasses)
                    {
                        string className2 = ecoClass2.Name;
                        if (Strings.Len(rootNamespace) > 0)
                        {
                            className2 = rootNamespace + "." + className2;
                        }
                        if (string.Equals(baseType, className2))
                        {
                            // Found superclass
                            ecoClass.SuperClass = ecoClass2;
                            break;
                        }
                    }
                }
            }
        }

        public void SetClassMapInheritance(IDomainMap domainMap, EcoClass ecoClass)
        {
            EcoClass superClass = ecoClass.SuperClass;
            if (superClass == null)
            {
                return;
            }
            foreach (IClassMap classMap in domainMap.ClassMaps)
            {
                if (classMap.Name == ecoClass.Name)
                {
                    // The superclass is referred to by name. Class maps are found by name, so
                    // names must be unique in the domain.
                    classMap.InheritsClass = superClass.Name;
                    break;
                }
            }
        }

        public void SetupEcoInheritanceTypes(IDomainMap domainMap)
        {
            foreach (IClassMap classMap in domainMap.ClassMaps)
            {
                // Runs after the source map is merged, so the table maps compared in
                // DetermineInheritanceType already reflect the generated tables.
                if (Strings.Len(classMap.InheritsClass) > 0)
                {
                    // Determine usage type of .Net inheritance
                    classMap.InheritanceType = this.DetermineInheritanceType(classMap);
                }
            }
        }

        /// <summary>
        /// Determines what kind of .NET inheritance is used for a class map, and sets
        /// the superclasses InheritanceType setting accordingly.
        /// </summary>
        /// <param name="classMap">The classmap to examine.</param>
        public InheritanceTypeEnum DetermineInheritanceType(IClassMap classMap)
        {
            InheritanceTypeEnum result;
            IClassMap superClass = classMap.GetInheritedClassMap();
            result = InheritanceTypeEnum.None;
            if (superClass != null)
            {
                // Sharing a table with the superclass means single-table inheritance. A separate
                // table means class-table inheritance.
                if (classMap.GetTableMap() == superClass.GetTableMap())
                {
                    result = InheritanceTypeEnum.SingleTableInheritance;
                }
                else
                {
                    result = InheritanceTypeEnum.ClassTableInheritance;
                }
                // The result is copied onto the superclass only when it is a root class with no
                // type set yet. The first subclass examined decides it for the root.
                if (superClass.InheritanceType == InheritanceTypeEnum.None)
                {
                    if (superClass.GetInheritedClassMap() == null)
                    {
                        superClass.InheritanceType = result;
                    }
                }
            }
            return result;
        }
    }
}
