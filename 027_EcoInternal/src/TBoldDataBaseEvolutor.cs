/*
 * Plans and applies a schema change from one object-relational mapping to another on an open
 * database connection. The constructor takes the old and new mappings from their providers.
 * CalculateScript must run first: it fills the table and column sets and builds two scripts. The
 * pre-script holds column drops for attributes whose mapper changed. The main script adds tables,
 * columns and instances, moves data, deletes instances, and drops columns and tables.
 * GenerateDbScript renders both scripts as text, ExecuteScript runs them in that same order, and
 * GenerateWarnings and GenerateErrors report risks found by pairing classes and members by name or
 * former name.
 */
namespace Eco.Internal
{
    using Eco;
    using Eco.Collections;
    using Eco.Interfaces;
    using Eco.Persistence;
    using Eco.Persistence.Configuration;
    using Eco.Persistence.Connection;
    using Eco.Persistence.ORMapping;
    using Eco.UmlRt;
    using Elrevia.Delphi;
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Data;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    [TUnitName("Eco.Internal.BoldDbEvolutor")]
    public partial class TBoldDataBaseEvolutor : Eco.Internal.DefaultImpl.IDBEvolutor
    {
        private Eco.Persistence.Configuration.SqlDatabaseConfig fSqlConfig;
        private TBoldSystemPersistenceMapper fPersistenceMapper;
        private Eco.Persistence.Connection.IDatabase fDatabase;
        /// <summary>
        /// Receives only the drops of columns whose attribute mapper changed. It is rendered and
        /// executed before fScript, so that fScript can add the replacing columns afterwards.
        /// </summary>
        private TBoldDataBaseEvolutorScript fPreScript;
        private TBoldDataBaseEvolutorScript fScript;
        /// <summary>
        /// Taken from the providers once, in the constructor. Every comparison in this class reads
        /// these two fields.
        /// </summary>
        private Eco.Persistence.ORMapping.ORMappingDefinition fOldMapping;
        private Eco.Persistence.ORMapping.ORMappingDefinition fNewMapping;
        private Eco.Persistence.ORMapping.IORMappingProvider fOldMappingProvider;
        private Eco.Persistence.ORMapping.IORMappingProvider fNewMappingProvider;
        /// <summary>
        /// The four sets each store a name as both key and value (see AddKeyIfMissing). Table sets
        /// hold table names; column sets hold keys of the form "Table.Column". They use the default
        /// Hashtable comparer, so lookups are case-sensitive.
        /// </summary>
        private Hashtable fOldTables;
        private Hashtable fNewColumns;
        private Hashtable fOldColumns;
        private Hashtable fNewTables;
        /// <summary>
        /// Used only by CheckNewAttributes, which finds type-system classes and features by the
        /// names used in the new mapping.
        /// </summary>
        private Eco.UmlRt.IEcoTypeSystem fNewTypeSystem;
        /// <summary>
        /// Filled by AddNewColumns during CalculateScript and by CheckNewAttributes during
        /// GenerateWarnings. Nothing here clears it, so repeated calls add more entries.
        /// </summary>
        private System.Collections.Specialized.StringCollection fErrors;
        private System.Collections.Specialized.StringCollection fExistingInstances;
        /// <summary>
        /// Supplies the former class and member names that let TranslateClassName and
        /// TranslateMemberName pair up renamed elements.
        /// </summary>
        private Eco.Persistence.ORMapping.FormerNamesHandler fFormerNames;

        /// <summary>
        /// Builds the whole evolution script. The sets are only added to and never cleared, so the
        /// two InitializeTableData calls must come before every step that reads NewTables,
        /// OldTables, NewColumns or OldColumns.
        /// </summary>
        public void CalculateScript()
        {
            // The connection is checked again here, not only in the constructor, because later
            // steps query the live database for index data and table existence.
            if (!fDatabase.Connected)
            {
                throw new ArgumentException(InterfacesStringRes.sConnectionNotOpen);
            }
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sLogHeader"));
            // Initialize table dictionaries
            InitializeTableData(NewTables, NewColumns, NewMapping);
            InitializeTableData(OldTables, OldColumns, OldMapping);
            // Pre-scripts
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sDetectingTypeClash"));
            // Type clashes are handled before AddNewColumns. Their columns are listed in both
            // OldColumns and NewColumns, so AddNewColumns and DropOldColumns skip them. The
            // pre-script drop and main-script add made here are the only statements for those
            // columns.
            DetectTypeClashes();
            // Scripts
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sAddingTables"));
            // Tables and columns are added before instances are copied and data is moved, so the
            // targets exist. Instances are deleted and columns and tables dropped only after
            // MoveData, so the source data is still there when it is read.
            AddNewTables();
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sAddingColumns"));
            AddNewColumns();
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sAddingInstances"));
            AddNewInstances();
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sMovingData"));
            MoveData();
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sDeletingOldInstances"));
            DeleteOldInstances();
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sDroppingOldColumns"));
            DropOldColumns();
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sDroppingOldTables"));
            DropOldTables();
            Units.BoldPMDefs.SqlMetaLog(DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sOptimizingScript"));
            // Optimisation runs last, once every step has added its statements to Script;
            // PreScript is not passed through it.
            Script.OptimizeScript();
        }

        /// <summary>
        /// Renders the scripts without executing anything. The output lists the pre-script lines,
        /// then the main-script lines, then any lines the new mapping provider appends for its
        /// post-evolve step. It depends on CalculateScript having filled both scripts.
        /// </summary>
        public string[] GenerateDbScript()
        {
            StringCollection OutLines = new StringCollection();
            PreScript.GenerateScript(OutLines, SqlConfig);
            Script.GenerateScript(OutLines, SqlConfig);
            // The provider appends to the same collection, so its lines come after both scripts.
            fNewMappingProvider.PostEvolveDbScript(fDatabase, SqlConfig, NewMapping, OutLines);
            string[] target = default(string[]);

            int srcLen = OutLines.Count;
            string[] src = target;
            int targetLen = srcLen;
            if (srcLen < 0)
                targetLen = 0;
            string[] target1 = new string[targetLen];
            string[] target2 = target1;
            if (srcLen > 0)
            {
                if (src != null)
                {
                    int copyLen = src.Length;
                    if (copyLen > srcLen)
                        copyLen = srcLen;
                    if (copyLen > 0)
                        System.Array.Copy(src, target2, copyLen);
                }
            }

            // The result holds exactly OutLines.Count slots, so CopyTo fills it from index 0 with
            // none left over. With no lines the result is an empty array, not null.
            target = target1;

            OutLines.CopyTo(target, 0);

            return target;
        }

        /// <summary>
        /// Serialises the new mapping to XML and returns it as a single-element array. The whole
        /// document is one string, not one entry per line.
        /// </summary>
        public string[] GenerateMappingScript()
        {
            StringCollection OutLines = new StringCollection();

            Eco.Persistence.ORMapping.ORMappingXmlGenerator TmpXmlGenerator = new ORMappingXmlGenerator();
            string TmpString = TmpXmlGenerator.GenerateMappingXmlString(NewMapping);
            OutLines.Add(TmpString);
            string[] target = default(string[]);

            int srcLen = OutLines.Count;
            string[] src = target;
            int targetLen = srcLen;
            if (srcLen < 0)
                targetLen = 0;
            string[] target1 = new string[targetLen];
            string[] target2 = target1;
            if (srcLen > 0)
            {
                if (src != null)
                {
                    int copyLen = src.Length;
                    if (copyLen > srcLen)
                        copyLen = srcLen;
                    if (copyLen > 0)
                        System.Array.Copy(src, target2, copyLen);
                }
            }

            target = target1;

            OutLines.CopyTo(target, 0);

            return target;
        }

        /// <summary>
        /// Gathers warnings in five passes. The first is mapper and column-property changes on
        /// paired members. Next come notes on new attributes, then data loss for old members with
        /// no counterpart, then newly auto-incremented columns, and last changes in versioning. As
        /// a side effect it also adds entries to Errors.
        /// </summary>
        public string[] GenerateWarnings()
        {
            ColumnDefinition NewColumnDef;
            KeyImplementation Key;
            ColumnReference ColumnRef;
            ClassDefinition OldClass;
            string[] target = default(string[]);

            string Info;
            string S;
            StringCollection Warnings = new StringCollection();

            // Param carries the Warnings list into DetectMapperChange, which adds its messages to
            // it.
            ForEachMemberMappingPair(new TBoldMemberMappingPairAction(DetectMapperChange), true, Warnings);

            // This call also records new state attributes that allow null in Errors.
            // GenerateErrors is therefore complete only after this method has run.
            CheckNewAttributes(Warnings);
            // Any old member with no counterpart in the new mapping, matched by its own name or a
            // former name, is reported as column data loss. The message gives its table, columns,
            // class and member.
            foreach (ClassDefinition OldClassDef in OldMapping.Classes)
            {
                OldClass = OldClassDef;
                // With no matching new class, every member of the old class is reported, because
                // NewMemberMapping stays null.
                ClassDefinition NewClassDef = TranslateClassName(OldClass, OldMapping, NewMapping);
                foreach (StructuralFeatureDefinition OldMemberMapping in OldClass.AllFeatures)
                {
                    StructuralFeatureDefinition NewMemberMapping;
                    if (NewClassDef != null)
                        NewMemberMapping = TranslateMemberName(OldClassDef, NewClassDef, OldMemberMapping, OldMapping
                            , NewMapping);
                    else
                        NewMemberMapping = null;

                    if (NewMemberMapping == null)
                    {
                        Info = string.Format(
                            DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sColumnDataLoss"),
                            OldMemberMapping.Alias.Table.Name, OldMemberMapping.ColumnsAsString, OldClass.Name, OldMemberMapping.Name);

                        // The suffix gives the reason. Either the class is gone, or it was renamed
                        // (the message names the new class), or the class kept its name and only
                        // the member vanished, in which case nothing is added.
                        if (NewClassDef == null)
                            S = DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sClassNoLongerExists");
                        else if (DelphiSystem.CompareStrings(NewClassDef.Name, OldClass.Name) != 0)
                            S = string.Format(
                                DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sClassIsRenamed"),
                                NewClassDef.Name);
                        else
                            S = "";

                        Warnings.Add(string.Format("{0}{1}", Info, S));
                    }
                }
            }

            // Test for AutoInc properties
            foreach (ClassDefinition instanceClassDef in NewMapping.Classes)
            {
                ClassDefinition classDef = instanceClassDef;
                // OldClass stays null for a class with no old counterpart. Every AutoInc attribute
                // and key of such a class then counts as new.
                OldClass = TranslateClassName(classDef, NewMapping, OldMapping);
                foreach (StructuralFeatureDefinition instanceFeatureDef in classDef.AllFeatures)
                {
                    StructuralFeatureDefinition featureDef = instanceFeatureDef;
                    if (featureDef is AttributeDefinition)
                    {
                        AttributeDefinition attDef = featureDef as AttributeDefinition;
                        if ((String.Compare(attDef.AttributeMapper, "AutoInc", true, CultureInfo.InvariantCulture)
                             == 0))
                        {
                            // An AutoInc attribute counts as already existing only if four things
                            // hold. The old member is also AutoInc, its table has the same name,
                            // both sides map to exactly one column, and that column keeps its
                            // name. For example, a column renamed from Id to Nr makes it new.
                            bool isNewAutoInc = true;
                            if (OldClass != null)
                            {
                                StructuralFeatureDefinition oldFeatureDef =
                                    TranslateMemberName(classDef, OldClass, featureDef, NewMapping, OldMapping);
                                if (oldFeatureDef is AttributeDefinition)
                                {
                                    AttributeDefinition oldAttDef = (AttributeDefinition)oldFeatureDef;
                                    isNewAutoInc = !(String.Compare(oldAttDef.AttributeMapper, "AutoInc", true, CultureInfo.InvariantCulture) == 0
                                                     && DelphiSystem.CompareStrings(oldAttDef.Alias.Table.Name, attDef.Alias.Table.Name) == 0
                                                     && oldAttDef.Columns.Count == 1
                                                     && attDef.Columns.Count == 1
                                                     && DelphiSystem.CompareStrings(oldAttDef.Columns[0].Name, attDef.Columns[0].Name) == 0);
                                }
                            }
                            if (isNewAutoInc)
                            {
                                foreach (ColumnDefinition column in attDef.Columns)
                                {
                                    NewColumnDef = column;
                                    // A warning is issued only for columns in NewColumns, which
                                    // holds every column of the new mapping once CalculateScript
                                    // has filled it. Before that the set is empty and no AutoInc
                                    // warnings appear.
                                    if (NewColumns.ContainsKey(NewColumnDef.Table.Name + "." + NewColumnDef.Name))
                                        Warnings.Add(string.Format(
                                            DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sAddingAutoIncOnEvolve"),
                                            NewColumnDef.Table.Name, NewColumnDef.Name));
                                }
                            }
                        }
                    }
                }
                foreach (AliasDefinition alias in classDef.AllAliases)
                {
                    foreach (KeyImplementation keyImpl in alias.Keys)
                    {
                        Key = keyImpl;
                        if (Key.AutoInc)
                        {
                            // Keys follow a different rule. Without an old class or an old alias
                            // of the same name, the key counts as new. If the old alias exists,
                            // the key counts as new only when it has a key of that name that was
                            // not AutoInc; a missing old key counts as not new.
                            bool isNewAutoInc = true;
                            if (OldClass != null)
                            {
                                // Old aliases are looked up by alias name, not by table name as
                                // HasStorageMapping does.
                                AliasDefinition oldAlias = OldClass.AllAliases[alias.Name];
                                if (oldAlias != null)
                                {
                                    KeyImplementation oldKey = oldAlias.Keys[Key.Key.Name];
                                    isNewAutoInc = oldKey != null && !oldKey.AutoInc;
                                }
                            }
                            if (isNewAutoInc)
                            {
                                foreach (ColumnReference keyColumn in Key.KeyColumns)
                                {
                                    ColumnRef = keyColumn;
                                    NewColumnDef = ColumnRef.Column;
                                    if (NewColumns.ContainsKey(NewColumnDef.Table.Name + "." + NewColumnDef.Name))
                                        Warnings.Add(string.Format(
                                            DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sAddingAutoIncOnEvolve"),
                                            NewColumnDef.Table.Name, NewColumnDef.Name));
                                }
                            }
                        }
                    }
                }
            }

            foreach (ClassDefinition instanceClassDef in NewMapping.Classes)
            {
                ClassDefinition classDef = instanceClassDef;
                OldClass = TranslateClassName(classDef, NewMapping, OldMapping);
                if (OldClass != null)
                {
                    // Check if versioning on alias has been changed
                    bool newVersioning = false;
                    // A class counts as versioned when at least one of its own aliases has a
                    // start-time column.
                    foreach (AliasDefinition alias in classDef.Aliases)
                    {
                        newVersioning = newVersioning || (alias.StartTimeColumn != null);
                    }
                    bool oldVersioning = false;
                    foreach (AliasDefinition alias in OldClass.Aliases)
                    {
                        oldVersioning = oldVersioning || (alias.StartTimeColumn != null);
                    }
                    // A change in either direction raises a warning. For example, an old class
                    // with no start-time column and a new class with one produces a warning.
                    if (newVersioning != oldVersioning)
                    {
                        Warnings.Add(string.Format(
                            DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sChangedVersionedSettingForClassOnEvolve"),
                            classDef.Name));
                    }
                }
            }
            // Warnings are returned in the order they were added.
            target = new string[Warnings.Count];
            Warnings.CopyTo(target, 0);
            return target;
        }

        /// <summary>
        /// Returns a snapshot of Errors. The not-null-without-default entries come from
        /// CalculateScript and the state-attribute-allows-null entries from GenerateWarnings, so
        /// the result depends on which of these has run.
        /// </summary>
        public string[] GenerateErrors()
        {
            string[] target = default(string[]);

            int srcLen = Errors.Count;
            string[] src = target;
            int targetLen = srcLen;
            if (srcLen < 0)
                targetLen = 0;
            string[] target1 = new string[targetLen];
            string[] target2 = target1;
            if (srcLen > 0)
            {
                if (src != null)
                {
                    int copyLen = src.Length;
                    if (copyLen > srcLen)
                        copyLen = srcLen;
                    if (copyLen > 0)
                        System.Array.Copy(src, target2, copyLen);
                }
            }

            target = target1;

            Errors.CopyTo(target, 0);

            return target;
        }

        /// <summary>
        /// Joins the statement logs of both scripts, pre-script first. With 2 pre-script and 3
        /// main-script entries the array has 5 slots: the pre-script fills 0..1 and the main script
        /// fills 2..4.
        /// </summary>
        public string[] GenerateExecutedStatements()
        {
            string[] target = default(string[]);
            int srcLen = PreScript.InternalLog.Count + Script.InternalLog.Count;
            string[] src = target;
            int targetLen = srcLen;
            if (srcLen < 0)
                targetLen = 0;
            string[] target1 = new string[targetLen];
            string[] target2 = target1;
            if (srcLen > 0)
            {
                if (src != null)
                {
                    int copyLen = src.Length;
                    if (copyLen > srcLen)
                        copyLen = srcLen;
                    if (copyLen > 0)
                        System.Array.Copy(src, target2, copyLen);
                }
            }

            target = target1;

            PreScript.InternalLog.CopyTo(target, 0);
            Script.InternalLog.CopyTo(target, PreScript.InternalLog.Count);

            return target;
        }

        /// <summary>
        /// Clearing both logs first makes GenerateExecutedStatements show only this run. The
        /// pre-script must run before the main script because it drops the columns the main script
        /// re-adds under a new mapper.
        /// </summary>
        public void ExecuteScript()
        {
            PreScript.InternalLog.Clear();
            Script.InternalLog.Clear();
            PreScript.UpdateDatabase(fDatabase, SqlConfig);
            Script.UpdateDatabase(fDatabase, SqlConfig);
            // The post-evolve hook runs only after both scripts have run.
            fNewMappingProvider.PostEvolveDb(fDatabase, SqlConfig, NewMapping);
            // The old mapping provider saves NewMapping's information through the database, after
            // all schema changes.
            fOldMappingProvider.SaveMappingInfo(fDatabase, SqlConfig, NewMapping);
        }

        public Eco.Persistence.ORMapping.FormerNamesHandler GetFormerNamesHandler()
        {
            return fFormerNames;
        }

        public Eco.Persistence.Connection.IDatabase get_Database()
        {
            return fDatabase;
        }

        /// <summary>
        /// Checks members of new classes that have no old counterpart, including every member of a
        /// class that is entirely new. Each one is looked up in the type system by class and member
        /// name, and only attributes are examined.
        /// </summary>
        private void CheckNewAttributes(StringCollection Info)
        {
            StructuralFeatureDefinition OldMemberMapping;
            ClassDefinition NewClassDef;
            ClassDefinition OldClassDef;
            foreach (ClassDefinition ClassDef in NewMapping.Classes)
            {
                NewClassDef = ClassDef;
                OldClassDef = TranslateClassName(ClassDef, NewMapping, OldMapping);
                foreach (StructuralFeatureDefinition NewMemberMapping in NewClassDef.AllFeatures)
                {
                    if (OldClassDef != null)
                        OldMemberMapping = TranslateMemberName(NewClassDef, OldClassDef, NewMemberMapping, NewMapping,
                            OldMapping);
                    else
                        OldMemberMapping = null;

                    // Information about new members
                    if (OldMemberMapping == null)
                    {
                        // The type-system class is found by the mapping's class name, so both must
                        // use the same name for the lookup to succeed.
                        IClass IEClass = fNewTypeSystem.AllClasses.GetItemByName(NewClassDef.Name);
                        IStructuralFeature IEFeature = IEClass.AllStructuralFeatures.GetItemByName(NewMemberMapping.Name);
                        if (IEFeature is IAttribute)
                        {
                            IAttribute IEAttribute = ((IAttribute)IEFeature);
                            // Only attributes with an empty DefaultDbValue produce notes here. A
                            // state attribute always does. Any other attribute does so only when
                            // its initial value expression is not empty.
                            if (DelphiSystem.CompareStrings(IEAttribute.DefaultDbValue, "") == 0)
                            {
                                if (IEAttribute.IsStateAttribute)
                                    Info.Add(string.Format(
                                        DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sNewStateAttributeWithNoDefaultDbValue"),
                                        IEClass.Name, IEAttribute.Name));
                                else if (DelphiSystem.CompareStrings(IEAttribute.InitialValue.Body, "") != 0)
                                    Info.Add(string.Format(
                                        DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sNewAttributeWithInitialValueButNoDefaultDbValue"),
                                        IEClass.Name, IEAttribute.Name));
                            }

                            // Independently of the default value, a new state attribute that
                            // allows null is recorded as an error, not a warning.
                            if ((IEAttribute.IsStateAttribute && IEAttribute.AllowNull))
                                Errors.Add(string.Format(
                                    DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sNewStateAttributeWithAllowNull"),
                                    IEClass.Name, IEAttribute.Name));
                        }
                    }
                }
            }
        }

        private ORMappingDefinition GetNewMapping()
        {
            return fNewMapping;
        }

        /// <summary>
        /// Returns true when any alias in ClassDef.AllAliases uses a table whose name equals that
        /// of Alias's table, ignoring case under the invariant culture. For example, PERSON and
        /// Person match. The loop stops at the first match.
        /// </summary>
        private bool HasStorageMapping(ClassDefinition ClassDef, AliasDefinition Alias)
        {
            bool target = false;
            IEnumerator enumerator = ClassDef.AllAliases.GetEnumerator();
            while (enumerator.MoveNext() && !target)
            {
                if ((String.Compare
                         (((AliasDefinition)enumerator.Current).Table.Name, Alias.Table.Name, true,
                          (CultureInfo.InvariantCulture)) == 0))
                {
                    target = true;
                    break;
                }
            }
            return target;
        }

        /// <summary>
        /// Pairs old and new columns by position, up to the shorter list. With old columns A, B, C
        /// and new columns X, Y, it moves A to X and B to Y; C is not moved. Each move goes from
        /// the old alias to the new alias and is tagged with NewClassDef.
        /// </summary>
        private void MoveDataBetweenMappings(ClassDefinition NewClassDef,
                                             ClassDefinition OldClassDef,
                                             StructuralFeatureDefinition NewMemberMapping,
                                             StructuralFeatureDefinition OldMemberMapping)
        {
            int i;
            int stop;

            // Move data in columns
            for (i = 0, stop = Math.Min(NewMemberMapping.Columns.Count, OldMemberMapping.Columns.Count) - 1;
                i <= stop; ++i)
            {
                Script.MoveData(OldMemberMapping.Alias, NewMemberMapping.Alias, OldMemberMapping.Columns[i].Name,
                                NewMemberMapping.Columns[i].Name, NewClassDef);
            }

            // Move data in order column for OnetoMany link
            if ((NewMemberMapping is SingleLinkDefinition && OldMemberMapping is SingleLinkDefinition))
            {
                // The order column is moved only when both the old and the new single link have
                // one. If either side lacks it, no order data is carried over.
                SingleLinkDefinition NewLinkMapping = ((SingleLinkDefinition)NewMemberMapping);
                SingleLinkDefinition OldLinkMapping = ((SingleLinkDefinition)OldMemberMapping);
                if ((NewLinkMapping.OrderColumn != null && OldLinkMapping.OrderColumn != null))
                {
                    Script.MoveData(OldMemberMapping.Alias, NewMemberMapping.Alias, OldLinkMapping.OrderColumn.Column.Name,
                                    NewLinkMapping.OrderColumn.Column.Name, NewClassDef);
                }
            }
        }

        /// <summary>
        /// Finds the class in DestMapping that corresponds to ClassDef. It tries the identical name
        /// first, then each former name registered for ClassDef.Name in list order, keeping the
        /// first match. It returns null when nothing matches. Callers use it in both directions,
        /// new to old and old to new, and the former names are always keyed by the source class's
        /// name.
        /// </summary>
        private ClassDefinition TranslateClassName(ClassDefinition ClassDef,
                                                   ORMappingDefinition SourceMapping, ORMappingDefinition DestMapping)
        {
            ClassDefinition target = DestMapping.Classes[ClassDef.Name];
            // Take care of it if there is no mapping with the same name, but old names is specified
            if (target == null)
            {
                StringCollection FormerClassNames = fFormerNames.FormerClassNames(ClassDef.Name);
                if (FormerClassNames != null)
                {
                    int i;
                    int stop;
                    for (i = 0, stop = FormerClassNames.Count - 1; i <= stop; ++i)
                    {
                        if (target == null)
                            target = DestMapping.Classes[FormerClassNames[i]];
                    }
                }
            }
            return target;
        }

        private StructuralFeatureDefinition TranslateMemberName(ClassDefinition SourceClass, ClassDefinition DestClass,
                                                                StructuralFeatureDefinition SourceMember,
                                                                ORMappingDefinition SourceMapping,
                                                                ORMappingDefinition DestMapping)
        {
            // An exact name match in DestClass.AllFeatures wins. Former names are consulted only
            // when it fails.
            StructuralFeatureDefinition target = DestClass.AllFeatures[SourceMember.Name];
            // Take care of it if there is no mapping with the same name, but old names is specified
            if (target == null)
            {
                // Former member names are keyed by the source class and member names. The first
                // match in list order wins, and null is returned when none matches.
                StringCollection FormerMemberNames = fFormerNames.FormerMemberNames(SourceClass.Name, SourceMember.Name);
                if (FormerMemberNames != null)
                {
                    int i;
                    int stop;
                    for (i = 0, stop = FormerMemberNames.Count - 1; i <= stop; ++i)
                    {
                        if (target == null)
                            target = DestClass.AllFeatures[FormerMemberNames[i]];
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Calls Action once for each member of a new class that has a counterpart in the matched
        /// old class. New classes without an old match, and members without an old match, are
        /// skipped. Param is passed to Action unchanged.
        /// </summary>
        private void ForEachMemberMappingPair(TBoldMemberMappingPairAction Action, bool IgnoreInstances, [DefaultParameterValue(null)] object Param)
        {
            StructuralFeatureDefinition NewMemberMapping;
            StructuralFeatureDefinition OldMemberMapping;
            ClassDefinition OldClassDef;
            foreach (ClassDefinition NewClassDef in NewMapping.Classes)
            {
                OldClassDef = TranslateClassName(NewClassDef, NewMapping, OldMapping);
                if (OldClassDef != null)
                {
                    foreach (StructuralFeatureDefinition feature in NewClassDef.AllFeatures)
                    {
                        NewMemberMapping = feature;

                        OldMemberMapping = TranslateMemberName(NewClassDef, OldClassDef, NewMemberMapping, NewMapping, OldMapping);
                        if (OldMemberMapping != null)
                            Action(NewClassDef, OldClassDef, NewMemberMapping, OldMemberMapping, Param);
                    }
                }
            }
        }

        private void MoveDataAction(ClassDefinition NewClassDef, ClassDefinition OldClassDef,
                                    StructuralFeatureDefinition NewMemberMapping,
                                    StructuralFeatureDefinition OldMemberMapping, object Param)
        {
            // Data is moved only when the member's storage location changed, with "Table.Columns"
            // compared ignoring case. Person.NAME versus PERSON.Name means no move; Person.Name
            // versus Contact.Name triggers one.
            if (String.Compare((NewMemberMapping.Alias.Table.Name + "." + NewMemberMapping.ColumnsAsString),
                               (OldMemberMapping.Alias.Table.Name + "." + OldMemberMapping.ColumnsAsString),
                               true, (CultureInfo.InvariantCulture)) != 0)
            {
                MoveDataBetweenMappings(NewClassDef, OldClassDef, NewMemberMapping, OldMemberMapping);
            }
        }

        /// <summary>
        /// Treats an attribute as clashing when its mapper differs between the mappings and the old
        /// mapper is not empty. Every old column is dropped in the pre-script, and each new column
        /// is added in the main script. Because the pre-script runs first, the old values are gone
        /// before the main script starts.
        /// </summary>
        private void DetectTypeClashesAction(ClassDefinition NewClassDef, ClassDefinition OldClassDef,
                                             StructuralFeatureDefinition NewMemberMapping,
                                             StructuralFeatureDefinition OldMemberMapping, object Param)
        {
            if ((NewMemberMapping is AttributeDefinition) && (OldMemberMapping is AttributeDefinition))
            {
                AttributeDefinition NewAttribute = ((AttributeDefinition)NewMemberMapping);
                AttributeDefinition OldAttribute = ((AttributeDefinition)OldMemberMapping);
                if (DelphiSystem.CompareStrings(NewAttribute.AttributeMapper, OldAttribute.AttributeMapper) != 0 &&
                    DelphiSystem.CompareStrings(OldAttribute.AttributeMapper, "") != 0)
                {
                    for (int i = 0, stop = ((AttributeDefinition)OldAttribute).Columns.Count - 1; i <= stop; ++i)
                    {
                        fPreScript.DropColumn(((AttributeDefinition)OldAttribute).Alias.Table.Name,
                                              ((AttributeDefinition)OldAttribute).Columns[i].Name);
                    }
                    // Drop column and replace with (set of) columns from new mapping
                    TableDefinition NewTableDef =
                        NewMapping.DefaultDatabase.Tables[NewMemberMapping.Alias.Table.Name];
                    // Each added column is fetched by name from the new table definition, so
                    // AddColumn receives the table-level column definition rather than the
                    // attribute's column entry.
                    for (int i = 0, stop = ((AttributeDefinition)NewAttribute).Columns.Count - 1; i <= stop; ++i)
                    {
                        ColumnDefinition NewColumnDef =
                            NewTableDef.Columns[NewAttribute.Columns[i].Name];
                        fScript.AddColumn(NewColumnDef);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same clash condition as DetectTypeClashesAction, so each attribute whose
        /// columns the pre-script drops also gets a data-loss warning. Param must be a
        /// StringCollection; GenerateWarnings passes its Warnings list.
        /// </summary>
        private void DetectMapperChange(ClassDefinition NewClassDef, ClassDefinition OldClassDef,
                                        StructuralFeatureDefinition NewMemberMapping,
                                        StructuralFeatureDefinition OldMemberMapping, object Param)
        {
            if ((NewMemberMapping is AttributeDefinition) && (OldMemberMapping is AttributeDefinition))
            {
                AttributeDefinition NewAttribute = ((AttributeDefinition)NewMemberMapping);
                AttributeDefinition OldAttribute = ((AttributeDefinition)OldMemberMapping);
                ColumnDefinition LocalNewColumn;
                if (DelphiSystem.CompareStrings(NewAttribute.AttributeMapper, OldAttribute.AttributeMapper) != 0
                    && DelphiSystem.CompareStrings(OldAttribute.AttributeMapper, "") != 0)
                {
                    ((StringCollection)Param).Add(string.Format(
                        DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sMapperChangedDataLoss"),
                        NewClassDef.Name, NewAttribute.Name,
                        OldAttribute.AttributeMapper, NewAttribute.AttributeMapper,
                        OldAttribute.ColumnsAsString, OldAttribute.ColumnTypesAsString,
                        ((NamedDefinition)OldAttribute.Alias.Table).Name,
                        NewAttribute.ColumnsAsString, ((NamedDefinition)NewAttribute.Alias.Table).Name,
                        NewAttribute.ColumnTypesAsString));
                }
                else
                {
                    // When the mapper is unchanged, each old column is compared with the new
                    // column of the same name. Changes in AllowNull, Length and DefaultValue each
                    // get a separate warning. An old column with no same-named new column produces
                    // nothing here.
                    foreach (ColumnDefinition OldColumn in OldAttribute.Columns)
                    {
                        LocalNewColumn = NewAttribute.Columns[OldColumn.Name];
                        if (LocalNewColumn != null)
                        {
                            if (LocalNewColumn.AllowNull != OldColumn.AllowNull)
                                ((StringCollection)Param).Add(string.Format(CultureInfo.InvariantCulture,
                                    DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sMapperChangedAllowNull"),
                                    NewClassDef.Name,
                                    NewAttribute.Name,
                                    OldColumn.AllowNull.ToString(),
                                    LocalNewColumn.AllowNull.ToString()));

                            if (LocalNewColumn.Length != OldColumn.Length)
                                ((StringCollection)Param).Add(string.Format(CultureInfo.InvariantCulture,
                                    DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sMapperChangedLength"),
                                    NewClassDef.Name,
                                    NewAttribute.Name,
                                    OldColumn.Length.ToString(),
                                    LocalNewColumn.Length.ToString()));

                            if (DelphiSystem.CompareStrings(LocalNewColumn.DefaultValue, OldColumn.DefaultValue) != 0)
                                ((StringCollection)Param).Add(string.Format(CultureInfo.InvariantCulture,
                                    DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sMapperChangedDefaultValue"),
                                    NewClassDef.Name, NewAttribute.Name, OldColumn.DefaultValue,
                                    LocalNewColumn.DefaultValue));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers every table used by each class's own aliases. It also registers every column
        /// of the class's own features as "Table.Column", plus the order column of each single link
        /// that has one. Only Aliases and Features are read, not AllAliases or AllFeatures.
        /// </summary>
        private void InitializeTableData(Hashtable TableList, Hashtable ColumnList, ORMappingDefinition MappingInfo)
        {
            int i;
            int stop;
            AliasDefinition Alias;
            StructuralFeatureDefinition StructureDef;
            foreach (ClassDefinition ClassDef in MappingInfo.Classes)
            {
                foreach (AliasDefinition classAlias in ClassDef.Aliases)
                {
                    Alias = classAlias;
                    AddKeyIfMissing(Alias.Table.Name, TableList);
                }
                // Add all the columns
                foreach (StructuralFeatureDefinition feature in ClassDef.Features)
                {
                    StructureDef = feature;
                    for (i = 0, stop = StructureDef.Columns.Count - 1; i <= stop; ++i)
                        AddKeyIfMissing(StructureDef.Alias.Table.Name + "." + StructureDef.Columns[i].Name, ColumnList);
                    
                    if (StructureDef is SingleLinkDefinition && ((SingleLinkDefinition)StructureDef).OrderColumn != null)
                        AddKeyIfMissing(StructureDef.Alias.Table.Name + "." + ((SingleLinkDefinition)StructureDef).OrderColumn.Column.Name, ColumnList);
                }
            }
        }

        /// <summary>
        /// Creates each table that appears only in NewTables, from the new database definition. A
        /// table kept under the same name is never recreated, even if its columns changed.
        /// </summary>
        private void AddNewTables()
        {
            TableDefinition TableDef;
            string SQLString;
            foreach (string TableName in NewTables.Keys)
            {
                if (!OldTables.ContainsKey(TableName))
                {
                    TableDef = NewMapping.DefaultDatabase.Tables[TableName];
                    // Add nee table
                    Script.AddTable(TableDef);
                    // Update Table Table
                    SQLString = Eco.Persistence.ORMapping.Common.ExpandName
                                    (Units.BoldPMDefs.TABLETABLE_NAME, "", SqlConfig.MaxDbIdentifierLength, SqlConfig, ""
                    );
                    // The bookkeeping table name is expanded with the configured identifier
                    // length. Whether that table exists is checked now, while the script is being
                    // built, not when it runs.
                    if (fDatabase.TableExists(SQLString))
                        Script.AddSQLStatement(string.Format("INSERT INTO {0} ({1}) VALUES ('{2}')", SQLString,
                                                             Units.BoldPMDefs.TABLENAMECOLUMN_NAME,
                                                             (TableDef.SqlName ?? "").Replace("'", "''")));
                }
            }
        }

        /// <summary>
        /// Adds columns that appear in NewColumns but not in OldColumns, and only in tables that
        /// already existed. Columns of brand-new tables arrive with AddTable instead.
        /// </summary>
        private void AddNewColumns()
        {
            ColumnDefinition ColumnDef;
            string TableName;
            string ColumnName;
            foreach (string TableAndColumnName in NewColumns.Keys)
            {
                // The key is split at its first dot, so "Person.Name" gives table Person and
                // column Name.
                TableName = DelphiSystem.Copy(TableAndColumnName, 1, DelphiSystem.Pos(".", TableAndColumnName) - 1);

                ColumnName = DelphiSystem.Copy(TableAndColumnName, DelphiSystem.Pos(".", TableAndColumnName) + 1, int.MaxValue);

                if (!OldColumns.ContainsKey(TableAndColumnName) && OldTables.ContainsKey(TableName))
                {
                    ColumnDef =
                        NewMapping.DefaultDatabase.Tables[TableName].Columns[ColumnName];
                    // A column name that does not resolve in the new table definition gives null
                    // and is skipped silently.
                    if (ColumnDef != null)
                    {
                        // A not-null column without a default value is recorded as an error but is
                        // still added to the script.
                        if (!ColumnDef.AllowNull &&
                            DelphiSystem.CompareStrings(ColumnDef.DefaultValue, "") == 0)
                            Errors.Add(string.Format(
                                DelphiSystem.LoadResString(typeof(Units.DBEvolutorConst), "Eco.Internal.DBEvolutorConst:sNotNullWithNoDefaultValue"),
                                TableName, ColumnName));

                        Script.AddColumn(ColumnDef);
                    }
                }
            }
        }

        /// <summary>
        /// Handles each class found in both mappings. For every new alias whose table the old class
        /// did not use, it copies the instances read from the old class's main alias. A class whose
        /// old version has no main alias is skipped.
        /// </summary>
        private void AddNewInstances()
        {
            ClassDefinition NewClassDef;
            AliasDefinition Alias;
            ClassDefinition OldClass;
            foreach (ClassDefinition NewClass in NewMapping.Classes)
            {
                NewClassDef = NewClass;
                OldClass = TranslateClassName(NewClassDef, NewMapping, OldMapping);
                if (OldClass != null)
                {
                    foreach (AliasDefinition newAlias in NewClassDef.AllAliases)
                    {
                        Alias = newAlias;
                        // Add instances for all the completly new aliases
                        if (!HasStorageMapping(OldClass, Alias) && OldClass.MainAlias != null)
                            Script.CopyInstances(NewClassDef.Name, OldClass.MainAlias, Alias, NewClassDef);
                    }
                }
            }
        }

        private void MoveData()
        {
            ForEachMemberMappingPair(new TBoldMemberMappingPairAction(MoveDataAction), false, null);
        }

        /// <summary>
        /// Deletes an old class's rows from tables that remain in the new schema, when the class is
        /// gone or no longer maps to that table.
        /// </summary>
        private void DeleteOldInstances()
        {
            AliasDefinition Alias;
            ClassDefinition NewClass;
            ClassDefinition OldClassDef;
            foreach (ClassDefinition OldClass in OldMapping.Classes)
            {
                OldClassDef = OldClass;
                NewClass  = TranslateClassName(OldClassDef, OldMapping, NewMapping);
                foreach (AliasDefinition oldAlias in OldClassDef.AllAliases)
                {
                    Alias = oldAlias;
                    // Tables missing from NewTables are skipped here because DropOldTables drops
                    // them whole.
                    if (NewTables.ContainsKey(Alias.Table.Name))
                    {
                        // Don't run through if there is new mapping and the alias is the same
                        if (NewClass == null || HasStorageMapping(NewClass, Alias) == false)
                            Script.DeleteInstances(OldClassDef, Alias);
                    }
                }
            }
        }

        /// <summary>
        /// Drops columns that appear only in the old mapping, in tables that survive. Indexes on
        /// each column are dropped first; they are found by matching the index data's ColumnName
        /// against the column name, ignoring case.
        /// </summary>
        private void DropOldColumns()
        {
            DataTable LocalIndexData = null;
            bool FirstTable = true;
            string TableName;
            string ColumnName;
            string LastTableName = null;

            foreach (string TableAndColumnName in OldColumns.Keys)
            {
                TableName = DelphiSystem.Copy(TableAndColumnName, 1, DelphiSystem.Pos(".", TableAndColumnName) - 1);

                ColumnName = DelphiSystem.Copy(TableAndColumnName, DelphiSystem.Pos(".", TableAndColumnName) + 1, int.MaxValue);

                if (!NewColumns.ContainsKey(TableAndColumnName) && NewTables.ContainsKey(TableName))
                {
                    // Delete indexes
                    // Index data is fetched when the table name differs from the entry just
                    // before. Hashtable order does not group keys by table.
                    if (FirstTable || DelphiSystem.CompareStrings(TableName, LastTableName) != 0)
                    {
                        LastTableName = TableName;
                        // Keys T1.A, T2.B, T1.C, met in that order and all dropped, fetch index
                        // data three times, once each time the table changes. LastTableName
                        // changes only for keys that are dropped.
                        LocalIndexData = fDatabase.GetIndexDefsForTable(TableName);
                    }
                    if (LocalIndexData != null)
                    {
                        for (int i = 0, stop = LocalIndexData.Rows.Count - 1; i <= stop; ++i)
                        {
                            if (String.Compare(LocalIndexData.Rows[i]["ColumnName"].ToString(), ColumnName, true
                                                                                                     , (CultureInfo.
                                                                                                         InvariantCulture)
                                ) == 0)
                            {
                                Script.DropIndex(LocalIndexData.Rows[i]["IndexName"].ToString(), TableName);
                            }
                        }
                    }
                    // The column drop follows its index drops in the script.
                    Script.DropColumn(TableName, ColumnName);
                }
                // FirstTable turns false after the first key, even when that key was not dropped.
                FirstTable = false;
            }
        }

        /// <summary>
        /// Drops tables used only by the old mapping and deletes their row from the bookkeeping
        /// table. Both sides are compared in upper case through the configured upper-case function,
        /// so a stored Person or PERSON matches table Person.
        /// </summary>
        private void DropOldTables()
        {
            string SQLString;
            foreach (string TableName in OldTables.Keys)
            {
                if (!NewTables.ContainsKey(TableName))
                {
                    Script.DropTable(TableName);
                    // Update Table
                    SQLString = Eco.Persistence.ORMapping.Common.ExpandName
                                    (Units.BoldPMDefs.TABLETABLE_NAME, "", SqlConfig.MaxDbIdentifierLength, SqlConfig, ""
                    );
                    // As in AddNewTables, the bookkeeping table's existence is checked while the
                    // script is built.
                    if (fDatabase.TableExists(SQLString))
                        Script.AddSQLStatement(string.Format("DELETE FROM {0} WHERE {1}({2})='{3}'", SQLString,
                                                             SqlConfig.UpperCaseFunctionName,
                                                             Units.BoldPMDefs.TABLENAMECOLUMN_NAME,
                                                             TableName.ToUpper(CultureInfo.InvariantCulture).Replace("'", "''")));
                }
            }
        }

        private void DetectTypeClashes()
        {
            ForEachMemberMappingPair(new TBoldMemberMappingPairAction(DetectTypeClashesAction), true, null);
        }

        private ORMappingDefinition OldMapping
        {
            get
            {
                return fOldMapping;
            }
        }

        private ORMappingDefinition NewMapping
        {
            get
            {
                return GetNewMapping();
            }
        }

        private System.Collections.Specialized.StringCollection Errors
        {
            get
            {
                return fErrors;
            }
        }

        private Hashtable OldTables
        {
            get
            {
                return fOldTables;
            }
        }

        private Hashtable NewTables
        {
            get
            {
                return fNewTables;
            }
        }

        private Hashtable NewColumns
        {
            get
            {
                return fNewColumns;
            }
        }

        private Hashtable OldColumns
        {
            get
            {
                return fOldColumns;
            }
        }

        private Eco.Persistence.Configuration.SqlDatabaseConfig SqlConfig
        {
            get
            {
                return fSqlConfig;
            }
        }

        private TBoldDataBaseEvolutorScript Script
        {
            get
            {
                return fScript;
            }
        }

        private TBoldDataBaseEvolutorScript PreScript
        {
            get
            {
                return fPreScript;
            }
        }

        /// <summary>
        /// Requires an open connection. It reads each provider's Mapping once and keeps both
        /// providers for the post-evolve and save steps. All sets, both scripts and Errors start
        /// empty.
        /// </summary>
        public TBoldDataBaseEvolutor(Eco.Persistence.Connection.IDatabase Database,
                                     Eco.Persistence.Configuration.SqlDatabaseConfig SqlConfig,
                                     TBoldSystemPersistenceMapper PersistenceMapper,
                                     Eco.Persistence.ORMapping.IORMappingProvider OldMappingProvider,
                                     Eco.Persistence.ORMapping.IORMappingProvider NewMappingProvider,
                                     Eco.Persistence.ORMapping.FormerNamesHandler FormerNames,
                                     Eco.UmlRt.IEcoTypeSystem typeSystem)
        {
            if (!Database.Connected)
                throw new ArgumentException(InterfacesStringRes.sConnectionNotOpen);
            fDatabase = Database;
            fSqlConfig = SqlConfig;
            fPersistenceMapper = PersistenceMapper;
            fOldMapping = OldMappingProvider.Mapping;
            fNewMapping = NewMappingProvider.Mapping;
            fOldMappingProvider = OldMappingProvider;
            fNewMappingProvider = NewMappingProvider;
            fNewTypeSystem = typeSystem;
            fFormerNames = FormerNames;
            fOldTables = new Hashtable();
            fNewTables = new Hashtable();
            fErrors = new System.Collections.Specialized.StringCollection();
            fOldColumns = new Hashtable();
            fNewColumns = new Hashtable();
            fScript = new TBoldDataBaseEvolutorScript();
            fPreScript = new TBoldDataBaseEvolutorScript();
            fExistingInstances = new System.Collections.Specialized.StringCollection();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(Elrevia.Delphi.DelphiClassType))]
        public Elrevia.Delphi.DelphiClassType ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Method ClassName as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        [TMethod((ushort)0x4)]
        public static string ClassName(TBoldDataBaseEvolutor.DataBaseEvolutorFactory Self)
        {
            return TObjectHelper.ClassName((Elrevia.Delphi.DelphiClassType)(Self));
        }

        /// <summary>
        /// Method ClassNameIs as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        [TMethod((ushort)0x4)]
        public static bool ClassNameIs(TBoldDataBaseEvolutor.DataBaseEvolutorFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((Elrevia.Delphi.DelphiClassType)(Self), Name);
        }

        /// <summary>
        /// Method ClassParent as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        [TMethod((ushort)0x4)]
        [return: TAliasType(typeof(Elrevia.Delphi.DelphiClassType))]
        public static Elrevia.Delphi.DelphiClassType ClassParent(TBoldDataBaseEvolutor.DataBaseEvolutorFactory Self)
        {
            return TObjectHelper.ClassParent((Elrevia.Delphi.DelphiClassType)(Self));
        }

        /// <summary>
        /// Method ClassInfo as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        [TMethod((ushort)0x4)]
        public static Type ClassInfo(TBoldDataBaseEvolutor.DataBaseEvolutorFactory Self)
        {
            return TObjectHelper.ClassInfo((Elrevia.Delphi.DelphiClassType)(Self));
        }

        /// <summary>
        /// Method InheritsFrom as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        [TMethod((ushort)0x4)]
        public static bool InheritsFrom(TBoldDataBaseEvolutor.DataBaseEvolutorFactory Self,
                                        Elrevia.Delphi.DelphiClassType AClass)
        {
            return TObjectHelper.InheritsFrom((Elrevia.Delphi.DelphiClassType)(Self), AClass);
        }

        /// <summary>
        /// Method MethodAddress as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        [TMethod((ushort)0x4)]
        public static System.Reflection.MemberInfo MethodAddress(TBoldDataBaseEvolutor.DataBaseEvolutorFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((Elrevia.Delphi.DelphiClassType)(Self), AName);
        }

        /// <summary>
        /// Method MethodName as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        [TMethod((ushort)0x4)]
        public static string MethodName(TBoldDataBaseEvolutor.DataBaseEvolutorFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((Elrevia.Delphi.DelphiClassType)(Self), ACode);
        }

        /// <summary>
        /// Method FieldAddress as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Method Dispatch as defined in class Elrevia.Delphi.TObject.
        ///</summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the type initializer of Units.BoldDbEvolutor before this class is first used.
        /// RunClassConstructor does nothing if that initializer has already run.
        /// </summary>
        static TBoldDataBaseEvolutor()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDbEvolutor)
                                                                                   .TypeHandle);
        }

        /// <summary>
        /// Checking first keeps Hashtable.Add from throwing ArgumentException on a duplicate key.
        /// The name is stored as both key and value.
        /// </summary>
        private static void AddKeyIfMissing(string Name, Hashtable List)
        {
            if (!List.ContainsKey(Name)) List.Add(Name, Name);
        }
    }
}
