/*
 * Builds an ORMappingDefinition for an Eco type system and keeps the database's table of class
 * names and type codes in step with it. Initialize resets the per-run state and reads the stored
 * codes when a connection is given. It then generates one ClassDefinition per class, choosing
 * keys, aliases, discriminators and members from each class's TableMapping tagged value. The
 * Hashtable of codes and the running highest code are shared: FindTypeNameTypes fills them,
 * GenerateClassDefinition and UpdateTypeTableDefinition read and extend them, and RegetTypeTables
 * and PostEvolveDbScript write them back as rows. PostCreateDb and PostEvolveDb need an open
 * connection and must run after Initialize, because they iterate Mapping.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Specialized;

using Eco.Globalization;
using Elrevia.Data.Schema;
using Eco.UmlRt;
using Eco.Persistence.Connection;
using Eco.Persistence.Configuration;
using Eco.Persistence.ORMapping;

/*
Tabled inheritance with an even table is done in the following way :

Concrete:
=========
Keys
  EcoKey (signature: int)

Aliases
  *MyConcretA*  (table: MyConcreteTA, id: Id)
    ContainsStartTime = (versioned)
    ContainsStopTime = (versioned)
    MyConcretA (MyConcreteTA.MyConcretA)
    MyConcretB (MyConcreteTA.MyConcretA)

    Discriminators
      EcoType (column: EcoType)

Abstract base 1:
================
Aliases
  MyConcretA
  MyConcretB

Children 1 referenced by concrete:
==================================
Keys
  EcoKey (same as concrete)
Aliases
  MyConcretB
    (uses MyConcretA as alias, as it's the mainalias where the rest of MyConcretA things are)
*/

namespace Eco.Persistence.ORMapping {
    /// <summary>A mapping provider that builds a default object-relational mapping from the model.</summary>
    [System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(DefaultORMappingBuilder), "Elrevia.Eco.Persistence.ORMapping.DefaultORMappingBuilder.bmp")]
    [System.ComponentModel.Designer("Elrevia.Eco.Persistence.Design.DefaultORMappingBuilderDesigner, Elrevia.Eco.Handles.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public sealed class DefaultORMappingBuilder : Component, IORMappingProvider {

        #region Properties
        private string typeTableName = "ECO_TYPE";
        private string typeColumnName = "ECO_TYPE";
        private string classNameColumnName = "CLASSNAME";
        private string tablesTableName = "ECO_TABLES";
        private string tablesColumnName = "TABLENAME";

        private string idKeyName = "EcoKey";
        private string idKeySignature = "System.Int32";
        private string idColumnName = "ECO_ID";
        private string idMapperName = DefaultEcoIdMapper.DefaultKeyMapperName;
        /// <summary>
        /// Takes effect only on the alias of a class that owns the id key; see the key
        /// implementation in GenerateClassDefinition.
        /// </summary>
        private bool idIsAutoInc = false;

        private string typeDiscriminatorName = "EcoType";
        private string typeDiscriminatorSignature = "System.Int16";

        [LocalizableDescription("sPropertyTypeTableName")]
		[LocalizableCategory("sCategoryPersistence")]
        public string TypeTableName {
            get { return this.typeTableName ;  }
            set { this.typeTableName = value;  }
        }
        [LocalizableDescription("sPropertyTypeColumnName")]
		[LocalizableCategory("sCategoryPersistence")]
        public string TypeColumnName {
            get { return this.typeColumnName ;  }
            set { this.typeColumnName = value;  }
        }
        
        [LocalizableCategory("sCategoryPersistence")]
        [LocalizableDescription("sPropertyClassNameColumnName")]
        public string ClassNameColumnName {
            get { return this.classNameColumnName ;  }
            set { this.classNameColumnName = value;  }
        }
        [LocalizableCategory("sCategoryPersistence")]
        [LocalizableDescription("sPropertyTablesTableName")]
        public string TablesTableName {
            get { return this.tablesTableName ;  }
            set { this.tablesTableName = value;  }
        }
        [LocalizableDescription("sPropertyTablesColumnName")]
		[LocalizableCategory("sCategoryPersistence")]
        public string TablesColumnName {
            get { return this.tablesColumnName ;  }
            set { this.tablesColumnName = value;  }
        }

        [LocalizableDescription("sPropertyIdKeyName")]
		[LocalizableCategory("sCategoryPersistence")]
        public string IdKeyName {
            get { return this.idKeyName ;  }
            set { this.idKeyName = value;  }
        }
        [LocalizableCategory("sCategoryPersistence")]
        [LocalizableDescription("sPropertyIdKeySignature")]
        public string IdKeySignature {
            get { return this.idKeySignature ;  }
            set { this.idKeySignature = value;  }
        }
        [LocalizableDescription("sPropertyIdColumnName")]
		[LocalizableCategory("sCategoryPersistence")]
        public string IdColumnName {
            get { return this.idColumnName ;  }
            set { this.idColumnName = value;  }
        }
		[LocalizableCategory("sCategoryPersistence")]
        [LocalizableDescription("sPropertyIdMapperName")]
        public string IdMapperName {
            get { return this.idMapperName;  }
            set { this.idMapperName = value;  }
        }
        [LocalizableCategory("sCategoryPersistence")]
        [LocalizableDescription("sPropertyIdIsAutoInc")]
        public bool IdIsAutoInc {
            get { return this.idIsAutoInc ;  }
            set { this.idIsAutoInc = value;  }
        }
        
        [LocalizableDescription("sPropertyTypeDiscriminatorName")]
		[LocalizableCategory("sCategoryPersistence")]
        public string TypeDiscriminatorName {
            get { return this.typeDiscriminatorName ;  }
            set { this.typeDiscriminatorName = value;  }
        }
        [LocalizableDescription("sPropertyTypeDiscriminatorSignature")]
		[LocalizableCategory("sCategoryPersistence")]
        public string TypeDiscriminatorSignature {
            get { return this.typeDiscriminatorSignature ;  }
            set { this.typeDiscriminatorSignature = value;  }
        }

        bool assignDefaultTypeConditions = false;
		[LocalizableCategory("sCategoryPersistence")]
        [Browsable(false)]
        [LocalizableDescription("sPropertyAssignDefaultTypeConditions")]
        public bool AssignDefaultTypeConditions {
            get { return this.assignDefaultTypeConditions;  }
            set { this.assignDefaultTypeConditions = value;  }
        }
        
        /// <summary>
        /// Passed to Common.AttributeValue with the TableName tagged value and the class name
        /// whenever a table name is derived.
        /// </summary>
        string tableSuffix = "_TBL";
		[LocalizableCategory("sCategoryPersistence")]
        [LocalizableDescription("sReservedWordTableSuffix")]
        public string ReservedWordTableSuffix {
            get { return this.tableSuffix;  }
            set { this.tableSuffix = value;  }
        }
        
        /// <summary>
        /// Passed to Common.AttributeValue with the ColumnName tagged value and the member name
        /// whenever a column name is derived, for both attributes and single links.
        /// </summary>
        string columnSuffix = "_COL";
        [LocalizableDescription("sReservedWordColumnSuffix")]
		[LocalizableCategory("sCategoryPersistence")]
        public string ReservedWordColumnSuffix {
            get { return this.columnSuffix;  }
            set { this.columnSuffix = value;  }
        }

        string database = string.Empty;
        /// <summary>The name of the database the mapping's tables are in (the name a PersistenceMapperMultiDb knows it by).</summary>
        [DefaultValue("")]
        public string Database {
            get { return database; }
            // A null assignment is stored as empty, which Initialize treats as "no database
            // definition".
            set { database = value ?? string.Empty; }
        }

        /// <summary>
        /// Null until Initialize runs. Each Initialize call replaces it with a fresh definition
        /// that Mapping returns.
        /// </summary>
        ORMappingDefinition newMapping;
        [Browsable(false)]
        public ORMappingDefinition Mapping {
            get { return newMapping;  }
        }
        /// <summary>
        /// Set by Initialize and read while names are derived, for example MaxDbIdentifierLength
        /// and UseTimestamp.
        /// </summary>
        private SqlDatabaseConfig config;
        [Browsable(false)]
        public SqlDatabaseConfig Config {
            get { return config;  }
        }
        #endregion

		/// <summary>
		/// The field initializers match SetEco2Defaults, but construction applies SetEco1Defaults,
		/// so a new instance starts with BOLD_TYPE and BOLD_ID as its type and id columns.
		/// </summary>
		public DefaultORMappingBuilder() {
            SetEco1Defaults();
        }

        /// <summary>
        /// Eco1 and Eco2 defaults differ only in the type column (BOLD_TYPE versus ECO_TYPE) and
        /// the id column (BOLD_ID versus ECO_ID).
        /// </summary>
        public void SetEco1Defaults() {
            // Auto columns
            TypeTableName = "ECO_TYPE";
            TypeColumnName = "BOLD_TYPE";
            ClassNameColumnName = "CLASSNAME";
            TablesTableName = "ECO_TABLES";
            TablesColumnName = "TABLENAME";

            // ID Columns
            IdKeyName = "EcoKey";
            IdKeySignature = "System.Int32";
            IdColumnName = "BOLD_ID";
            IdMapperName = Eco.Persistence.DefaultEcoIdMapper.DefaultKeyMapperName;
            
            // Type discriminator
            TypeDiscriminatorName = "EcoType";
            TypeDiscriminatorSignature = "System.Int16";
        }

        public void SetEco2Defaults() {
            // Auto columns
            TypeTableName = "ECO_TYPE";
            TypeColumnName = "ECO_TYPE";
            ClassNameColumnName = "CLASSNAME";
            TablesTableName = "ECO_TABLES";
            TablesColumnName = "TABLENAME";

            // ID Columns
            IdKeyName = "EcoKey";
            IdKeySignature = "System.Int32";
            IdColumnName = "ECO_ID";
            IdMapperName = Eco.Persistence.DefaultEcoIdMapper.DefaultKeyMapperName;
            
            // Type discriminator
            TypeDiscriminatorName = "EcoType";
            TypeDiscriminatorSignature = "System.Int16";
        }

        /// <summary>
        /// Changes only the id signature, the mapper name and the auto-inc flag. SetEco1Defaults
        /// and SetEco2Defaults reset the first two but leave IdIsAutoInc set, so this must be
        /// called after them.
        /// </summary>
        public void SetAutoIncIdDefaults() {
            IdKeySignature = "AutoInc";
            IdMapperName = "AutoInc";
            IdIsAutoInc = true;
        }

        /// <summary>
        /// Maps class name to short type code. It is filled from the type table, entries are
        /// renamed through FormerNames, new codes are added, and the entries are written back as
        /// rows. Initialize does not clear it, so entries from an earlier run remain.
        /// </summary>
        Hashtable typeNameTypeCodes = new Hashtable();

        // Mapping:

        void ConsiderMappingMembers(IClass aClass, ClassDefinition definition, string alias) {
        	// Attributes are added only when persistent. Every association end is passed to
        	// AddFeature, which applies its own filters.
        	IClassifier classifier = aClass;
        	for (int i = 0; i < classifier.Features.Count; i++) {
        		IFeature f = classifier.Features[i];
				if (f is IAttribute && ((IAttribute)f).EcoStructuralFeature.Persistent) {
					AddFeature(definition, f as IAttribute, alias);
				}
				if (f is IAssociationEnd) {
					AddFeature(definition, f as IAssociationEnd, alias);
				}
			}
        }

        void ConsiderChildSuperclasses(IClass aClass, ClassDefinition definition, string alias) {
            // This is for when super super super classes are mapped to children tables:
            IClass superEcoClass = aClass.EcoClass.SuperClass;
            // Recurses up while superclasses are mapped "Children", adding each one's members to
            // this class's alias. Example: C(Own) → B(Children) → A(Children) → R(Own) puts B's
            // and A's members into C's table and stops at R.
            if (superEcoClass != null && Common.AttributeValue(superEcoClass, "TableMapping") == "Children") {
                ConsiderMappingMembers(superEcoClass, definition, alias);
                ConsiderChildSuperclasses(superEcoClass, definition, alias);
            }
        }

        void AddInhertedFeatures(IClass aClass, ClassDefinition definition) {
            IClass superEcoClass = aClass.EcoClass.SuperClass;
            // Skips ancestors mapped "Parent", so this class's members go into the main alias of
            // the nearest ancestor mapped any other way. If every ancestor is Parent-mapped,
            // nothing is added.
            while (superEcoClass != null && Common.AttributeValue(superEcoClass, "TableMapping") == "Parent") {
                superEcoClass = superEcoClass.EcoClass.SuperClass;
            }

            if (superEcoClass != null) {
                // Finds the ancestor's definition only if it was generated earlier, so base
                // classes must come before subclasses.
                ClassDefinition parentDefinition = Mapping.Classes[superEcoClass.Name];
                ConsiderMappingMembers(aClass, definition, parentDefinition.MainAlias.Name);
            }
        }

        bool IsSpecifierClass(IClass aClass) {
            // Check if there is any children table classes down the inheritance tree to indicate that we need a type discriminator.
            bool isSpecifierClass = true;
            {
                IClass superEcoClass = aClass.EcoClass.SuperClass;
                // The result stays true only when there is no superclass or every ancestor is
                // mapped "Children"; the loop stops at the first other mapping. Example: C →
                // B(Children) → A(Own) gives false.
                while (superEcoClass != null && isSpecifierClass != false) {
                    isSpecifierClass = 
                        isSpecifierClass && Common.AttributeValue(superEcoClass, "TableMapping") == "Children";
                    superEcoClass = superEcoClass.EcoClass.SuperClass;
                }
            }
            return isSpecifierClass;
        }

		ClassDefinition GenerateClassDefinition(IClass aClass) {
            ClassDefinition definition = new ClassDefinition(newMapping);
            if (aClass.EcoClass.SuperClass != null) {
                // Looks the superclass up among definitions already added, which relies on
                // Initialize's order through AllClasses.
                definition.SuperClass = newMapping.Classes[aClass.EcoClass.SuperClass.Name];
            }

            // Class name
            definition.Name = aClass.Name;
            // A concrete class mapped "Children" is reported through Mapping.Error, and generation
            // of its definition continues.
            if (Common.AttributeValue(aClass, "TableMapping") == "Children" && !aClass.EcoClass.IsAbstract) {
                Mapping.Error("sChildMappedConcreteClass", aClass.Name);                
            }

			// Keys
            if (Common.ToBase(aClass) == null) {
                // Only a class with no base gets the id key; subclasses add no key here.
                KeyDefinition key = new KeyDefinition();
                key.Name = this.IdKeyName;
                key.Signature.Add(this.IdKeySignature);
                key.KeyMapperName = this.IdMapperName;
                key.IsId = true;
                definition.Id = key;

                definition.Keys.Add(key);
            }

			// Aliases
			if (Common.AttributeValue(aClass, "TableMapping") == "Own") {
                // TableMapping attribute was not set explicitly, and no suitable names collide in the database, so
                //  we attempt with the class name:
                string table = Common.AttributeValue(
                    Common.AttributeValue(aClass, "TableName"), 
                    aClass.Name, 
                    Config,
                    this.ReservedWordTableSuffix);
                // Example: table PERSON gives alias PERSON_ALIAS. With MaxDbIdentifierLength 10,
                // the substring from index 1 of length 10 gives ERSON_ALIA. A limit of zero or
                // less leaves the name as it is.
                string aliasName = table + "_ALIAS";
                if (aliasName.Length > Config.MaxDbIdentifierLength && Config.MaxDbIdentifierLength > 0) {
                    aliasName = aliasName.Substring(1, Config.MaxDbIdentifierLength);
                }
                if (aliasName == table) {
                    aliasName.Remove(aliasName.Length, 1);
                    aliasName += '_';
                }
                
                AliasDefinition alias = new AliasDefinition();
				alias.Name = aliasName;
				alias.TableName = table;
                // A versioned class always gets a start time column. It gets a stop time column
                // only when it is a root class or all its ancestors are child-mapped.
                if (aClass.EcoClass.Versioned) {
                    alias.ContainsStartTime = true;
                    if (aClass.EcoClass.SuperClass == null || IsSpecifierClass(aClass)) {
                        alias.ContainsStopTime = true;
                    }
                }

                // Key implementations for the alias:
                KeyImplementation implementation = new KeyImplementation();
                implementation.Name = this.IdKeyName;
                implementation.KeyColumns.Add(this.IdColumnName);
                // Auto-increment is set only when this class owns the id key and IdIsAutoInc is
                // on.
                if (definition.Id != null && IdIsAutoInc) {
                    implementation.AutoInc = true;
                }

                // Type Discriminator implementations for the alias:
                TypeDiscriminatorImplementation tdi = new TypeDiscriminatorImplementation();
                // Every own-table alias gets the discriminator column implementation, even when
                // the discriminator definition itself lives on a base class.
                tdi.Name = this.TypeDiscriminatorName;
                tdi.ColumnName = this.TypeColumnName;
                alias.TypeDiscriminators.Add(tdi);

                alias.Keys.Add(implementation);
                alias.HasIdKey = true;

                definition.Aliases.Add(alias);

                AliasDefinition mainAlias = null;
                IClass ic = Common.ToBase(aClass);
                // Walks every base, so mainAlias ends as an alias of the most distant base that
                // has one. If any base has its own table, this class is stored beneath it and gets
                // neither a type discriminator definition nor a timestamp attribute.
                while (ic != null) {
                    ClassDefinition cd = newMapping.Classes[ic.Name];
                    if (cd != null && cd.Aliases.Count > 0) {
                        mainAlias = cd.Aliases.Any;
                    }
                    ic = Common.ToBase(ic);
                } 
                if (mainAlias == null) {
                    TypeDiscriminator discriminator = new TypeDiscriminator();
                    discriminator.Name = typeDiscriminatorName;
                    discriminator.Signature = typeDiscriminatorSignature;
                    definition.TypeDiscriminators.Add(discriminator);

                    // The pseudo attribute for ECO_TIMESTAMP is not nullable. It is added only on
                    // the topmost own-table class, and only when the config uses timestamps or the
                    // class is versioned.
                    if (Config.UseTimestamp || aClass.EcoClass.Versioned) {
                        AttributeDefinition atd = new AttributeDefinition();
                        atd.Name = "_ECOTIMESTAMP";
                        atd.AliasName = aliasName;
                        atd.AttributeMapper = "System.Int32";
                        atd.Columns.Add("ECO_TIMESTAMP");
                        atd.AllowNull = false;
                        atd.Pseudo = true;

                        definition.Features.Add(atd);
                    }
                }

                // No extra keys/id or discriminator for children aliases.
				ConsiderChildSuperclasses(aClass, definition, aliasName);

                // Members of child-mapped superclasses come first, then this class's own members,
                // all mapped to this class's alias.
                ConsiderMappingMembers(aClass, definition, aliasName);
			} 
			else if (Common.AttributeValue(aClass, "TableMapping") == "Parent") {
                // A Parent-mapped class gets no alias; its members go into an ancestor's main
                // alias.
                AddInhertedFeatures(aClass, definition);
			}

            // Handle type codes:
            object typeCode = typeNameTypeCodes[aClass.Name];
            if (typeCode == null) {
                string formerNames = Common.AttributeValue(aClass, "FormerNames");
                // Example: FormerNames "OldA, OldB" with OldB stored as 5 moves code 5 to the
                // current class name, so existing rows keep their type. Only the first matching
                // former name is used, and blank entries are skipped.
                foreach (string s in formerNames.Split(',')) {
                    if (typeCode == null && s.Trim().Length > 0) {
                        typeCode = typeNameTypeCodes[s.Trim()];
                        if (typeCode != null) {
                            typeNameTypeCodes.Remove(s.Trim());
                            typeNameTypeCodes[aClass.Name] = typeCode;
                        }
                    }
                }
            }
            if (typeCode != null) {
                // Entries are added only by FindTypeNameTypes and UpdateTypeTableDefinition, both
                // as short, so this unboxing matches. Raising typeTypeCode keeps codes assigned
                // later above this one.
                short typeCodeS = (short)typeCode;
                if (typeCodeS > typeTypeCode) {
                    typeTypeCode = typeCodeS;
                }
                TypeCondition condition = new TypeCondition();
                condition.Name = typeDiscriminatorName;
                condition.Value = typeCodeS.ToString();
                condition.IsFinal = false;
                definition.TypeConditions.Add(condition);
            }

            return definition;
        }

        void AddFeature(ClassDefinition definition, IAttribute a, string alias) {
            AttributeDefinition attr = new AttributeDefinition();
            attr.Name =  a.Name;
            attr.AliasName =  alias;
            // An empty PMapper or "<Default>" leaves the attribute mapper unset.
            string s = Common.AttributeValue(a, "PMapper");
			if (s.Length > 0 && s != "<Default>") {
				attr.AttributeMapper = Common.AttributeValue(a, "PMapper");
			}
            attr.Columns.Add(Common.AttributeValue(
            	Common.AttributeValue(a, "ColumnName"), 
            	a.Name, 
            	Config,
                this.ReservedWordColumnSuffix));
            // Null is allowed only when the tagged value is exactly "True".
            attr.AllowNull = (Common.AttributeValue(a, "AllowNULL") == "True");
            // Example: a Length of "40" gives 40. A missing, non-numeric or out-of-Int32-range
            // value hits one of the catches and keeps 255.
            attr.Length = 255;
            try {
                attr.Length = Int32.Parse(Common.AttributeValue(a, "Length"));
            } 
            catch (ArgumentNullException) {
            } 
            catch (FormatException) {
            } 
            catch (OverflowException) {
            }
            definition.Features.Add(attr);
        }        

        void AddFeature(ClassDefinition definition, IAssociationEnd ae, string alias) {
            // Only single-valued ends of Normal or InnerLink kind get a column, and only when
            // persistent and stored in this object's row. Multi-valued ends and ends stored on the
            // other side add nothing here.
            if (ae.Multiplicity.Upper == 1 && (ae.AssociationEndKind == AssociationEndKind.Normal || ae.AssociationEndKind == AssociationEndKind.InnerLink)) {
                if (ae.EcoAssociationEnd.Persistent && ae.EcoAssociationEnd.IsStoredInObject) {
                    SingleLinkDefinition link = new SingleLinkDefinition();
                    link.Name =  ae.Name;
                    link.AliasName =  alias;
                    link.Columns.Add(Common.AttributeValue(
                    	Common.AttributeValue(ae, "ColumnName"), 
                    	ae.Name, 
                    	Config,
                        this.ReservedWordColumnSuffix));
                    link.ClassName = ae.Type_.Name;
                    // The link refers to its target through the id key, so it shares the key name
                    // set on root classes.
                    link.KeyName = this.IdKeyName;
                    // When the opposite end is ordered, an order column is also mapped, named from
                    // the ColumnName tagged value plus "_O".
                    if (ae.OppositeEnd.Ordering == OrderingKind.Ordered) {
                        link.OrderColumnName = Common.AttributeValue(
                        	Common.AttributeValue(ae, "ColumnName") + "_O", 
                        	ae.Name, 
                        	Config,
                            this.ReservedWordColumnSuffix);
                    }
                    definition.Features.Add(link);
                }
            }
        }

        void FindTypeNameTypes(IDatabase db) {
            IQuery q = db.GetQuery();
            try {
                // Reads every stored pair of class name and type code.
                q.AssignSqlText(string.Format("SELECT {0}, {1} FROM {2}", this.ClassNameColumnName, this.TypeColumnName, this.TypeTableName));
                q.Open();
                while (!q.Eof) {
                    string className = q[0].Value as string;
                    // A name already present keeps its code, so a duplicate name in the rows, or
                    // an entry from an earlier run, is not overwritten.
                    if (!typeNameTypeCodes.ContainsKey(className)) {
                        short typeCode = q[1].AsInt16;
                        // Tracks the highest stored code so new classes are numbered above it.
                        if (typeCode > typeTypeCode) {
                            typeTypeCode = typeCode;
                        }
                        typeNameTypeCodes.Add(className, typeCode);
                    }
                    q.Next();
                }
                q.Close();
            } 
            finally {
                // The query is released even when the SQL fails; in that case Close is skipped.
                db.ReleaseQuery(q);
            }
        }
        
        /// <summary>
        /// Holds the highest type code read or assigned. Initialize resets it to -1, so with no
        /// stored codes the first new class gets 0.
        /// </summary>
        int typeTypeCode;
        #region IORMappingProvider Members
        /// <exclude />
		public void Initialize(IEcoTypeSystem typeSystem, IDatabase db, SqlDatabaseConfig config, bool addMissingTypes) {
            typeTypeCode = -1;
            this.config = config;
            newMapping = new ORMappingDefinition();
            if (!string.IsNullOrEmpty(database)) {
                newMapping.Databases.Add(new DatabaseDefinition(database));
            }
            if (db != null) {
                // A connection that is given but closed throws. A null db reads no codes, so only
                // entries already in the Hashtable and newly assigned ones are used.
                if (!db.Connected) {
                    throw new System.ArgumentException(ResManager.GetString(this, "sConnectionNotOpen"));
                }
                FindTypeNameTypes(db);
            }
            if (typeSystem != null) {
                // Definitions are generated in AllClasses order, and superclass lookups only see
                // classes already added.
                for (int i = 0; i < typeSystem.AllClasses.Count; i++) {
                    newMapping.Classes.Add(GenerateClassDefinition(typeSystem.AllClasses[i]));
                }
            }
            // Classes that have no code yet get the next free ones now, so that the mapping is
            // complete when it is validated; PostCreateDb/PostEvolveDb write them.
            if (addMissingTypes) {
                UpdateTypeTableDefinition();
            }
        }

        ISingleColumnAttributemapping MakePersistenceMapper(SqlDatabaseConfig dbConfig, string typeName) {
            // Finds the mapper definition by type name and creates its type with the parameterless
            // constructor. It returns null when the definition has no type or the instance does
            // not implement ISingleColumnAttributemapping.
            PersistenceMapperDefinition pddStr = dbConfig.PersistenceMappers.FindByName(typeName);
            Type stringType = pddStr.Mapper;
            
            if (stringType != null) {
                return Activator.CreateInstance(stringType) as ISingleColumnAttributemapping;
            }
            return null;
        }
        
        private void UpdateTypeTableDefinition() {
            foreach (ClassDefinition cd in Mapping.Classes) {
                if (!typeNameTypeCodes.ContainsKey(cd.Name)) {
                    // Example: with stored codes up to 7, two classes without a code get 8 and 9,
                    // each with a matching TypeCondition.
                    typeTypeCode++;
                    short typeTypeCodeS = (short) typeTypeCode;
                    typeNameTypeCodes.Add(cd.Name, typeTypeCodeS);
                    TypeCondition typeCondition = new TypeCondition();
                    typeCondition.Name = typeDiscriminatorName;
                    typeCondition.Value = typeTypeCodeS.ToString();
                    typeCondition.IsFinal = false;
                    cd.TypeConditions.Add(typeCondition);
                }
            }
        }

        static string QuoteLiteral(object value) {
            // Doubles single quotes so the value is a valid SQL string literal; A'B becomes A''B.
            return Convert.ToString(value).Replace("'", "''");
        }

        void RegetTypeTables(IExecQuery execQuery) {
            // Issues one INSERT per Hashtable entry, with the code unquoted and the name as a
            // quoted literal. No rows are removed here, so callers empty or create the table
            // first.
            foreach (DictionaryEntry de in typeNameTypeCodes) {
                execQuery.AssignSqlText(string.Format("INSERT INTO {0} ({1}, {2}) VALUES ({3}, '{4}')", this.TypeTableName, this.TypeColumnName, this.ClassNameColumnName, de.Value, QuoteLiteral(de.Key)));
                execQuery.ExecSql();
            }
        }

        /// <exclude />
		public void PostCreateDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping) {
            if (!db.Connected) {
                throw new System.ArgumentException(ResManager.GetString(this, "sConnectionNotOpen"));
            }
            // The column types of the type table come from the config's System.String and
            // System.Int16 mappers.
            ISingleColumnAttributemapping stringMapper = MakePersistenceMapper(sqlDatabaseConfig, "System.String");
            ISingleColumnAttributemapping shortMapper = MakePersistenceMapper(sqlDatabaseConfig, "System.Int16");
            
            // Codes are assigned before writing, so every class in Mapping gets a row.
            UpdateTypeTableDefinition();
            // The type table is looked up by name. One match means it exists and only its rows are
            // deleted; otherwise it is created.
            bool wasCreated = db.AllTableNames(TypeTableName, false).Count == 1;
            // The first phase gets its own transaction when the table exists or the config allows
            // metadata changes in a transaction. Otherwise CREATE TABLE runs outside any
            // transaction.
            bool metadataChangesRequireSeparateTransaction = wasCreated || sqlDatabaseConfig.AllowMetadataChangesInTransaction;

            IExecQuery q = null;
            
            if (metadataChangesRequireSeparateTransaction) {
                db.StartTransaction();
            }
            try {
                // Part 1: The typeTable
                q = db.GetExecQuery();
                if (wasCreated) {
                    q.AssignSqlText(string.Format("DELETE FROM {0}", this.TypeTableName));
                    q.ExecSql();
                }
                else {
                    q.AssignSqlText(string.Format("CREATE TABLE {0} ({1} {3} NOT NULL, {2} {4} NOT NULL)", 
                    this.TypeTableName, this.TypeColumnName, this.ClassNameColumnName, 
                    shortMapper.ColumnType(-1), 
                    stringMapper.ColumnType(255)
                    ));
                    q.ExecSql();
                }

                // The first phase is committed before the second transaction starts.
                if (metadataChangesRequireSeparateTransaction) {
                    db.Commit();
                }
            }
            catch (Exception) {
                if (metadataChangesRequireSeparateTransaction) {
                    db.RollBack();
                }
                throw;
            } 
            finally {
                db.ReleaseExecQuery(q);
            }
            // The second phase writes all code rows and records the type table's name in the
            // tables table in one transaction; a failure rolls back both.
            db.StartTransaction();
            try {
                q = db.GetExecQuery();
                RegetTypeTables(q);

                q.AssignSqlText(string.Format("INSERT INTO {0} ({1}) VALUES ('{2}')", 
                    this.TablesTableName, this.TablesColumnName, QuoteLiteral(TypeTableName)));
                q.ExecSql();

                db.Commit();
            }
            catch {
                db.RollBack();
                throw;
            }
            finally {
                db.ReleaseExecQuery(q);
            }
        }

		public void SaveMappingInfo(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping) {
			// Not supported by this mapping builder.
		}

        /// <exclude />
		public void PostEvolveDb(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping) {
            if (!db.Connected) {
                throw new System.ArgumentException(ResManager.GetString(this, "sConnectionNotOpen"));
            }
            // Stored codes are reread and missing ones assigned before rewriting, so existing
            // classes keep their codes and new classes get the next free ones.
            FindTypeNameTypes(db);
            UpdateTypeTableDefinition();
            
            IExecQuery q = null;
            db.StartTransaction();
            try {
                q = db.GetExecQuery();
                // The delete and the reinserts share one transaction, so a failure leaves the
                // previous rows in place.
                q.AssignSqlText(string.Format("DELETE FROM {0}", this.TypeTableName));
                q.ExecSql();
                RegetTypeTables(q);
                db.Commit();
            }
            catch {
                db.RollBack();
                throw;
            }
            finally {
                db.ReleaseExecQuery(q);
            }
        }

        /// <summary>
        /// The statements of PostEvolveDb for an evolution script: the type table emptied and
        /// filled again with every class's code, new classes getting the next free codes.
        /// </summary>
		public void PostEvolveDbScript(IDatabase db, SqlDatabaseConfig sqlDatabaseConfig, ORMappingDefinition newMapping, StringCollection script) {
            // Without an open connection, no codes are read, so numbering continues from entries
            // already in the Hashtable and the current typeTypeCode.
            if (db != null && db.Connected) {
                FindTypeNameTypes(db);
            }
            UpdateTypeTableDefinition();
            // Each statement ends with the config's SqlScriptTerminator.
            script.Add(string.Format("DELETE FROM {0}{1}", this.TypeTableName, sqlDatabaseConfig.SqlScriptTerminator));
            foreach (DictionaryEntry de in typeNameTypeCodes) {
                script.Add(string.Format("INSERT INTO {0} ({1}, {2}) VALUES ({3}, '{4}'){5}", this.TypeTableName, this.TypeColumnName, this.ClassNameColumnName, de.Value, QuoteLiteral(de.Key), sqlDatabaseConfig.SqlScriptTerminator));
            }
        }

        /// <exclude />
		public StringCollection SystemTableNames(SqlDatabaseConfig config) {
            StringCollection sc = new StringCollection();
            // Only the type table is returned; the table named by TablesTableName is not included.
            sc.Add(TypeTableName);
            return sc;
        }
        #endregion
    }
}
