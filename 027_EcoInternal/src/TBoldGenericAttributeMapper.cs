/*
 * Maps one model attribute to and from its database columns through the IAttributemapping given at
 * construction. Reading copies each field value into an array ordered like ColumnReferences, asks
 * the mapping to build the member value, and stores it at MemberIndex. Writing asks the mapping to
 * fill query parameters from the current member value. Comparison puts the fields into the same
 * array form and lets the mapping decide equality. Failures raised by the mapping are wrapped in
 * an EcoException that names both mappers and the original exception's type and message.
 */
namespace Eco.Internal
{
    using System.Data;
    using Eco.DataRepresentation;
    using Eco.Exceptions;
    using Eco.Persistence;
    using Eco.Persistence.Connection;
    using Eco.Persistence.ORMapping;
    using Eco.UmlRt;

    public class TBoldGenericAttributeMapper : TBoldAbstractGenericAttributeMapper
    {
        /// <summary>
        /// Does the actual value-to-column conversion: every read, write and comparison, and the
        /// boolean true string, goes through it.
        /// </summary>
        private IAttributemapping fMapping;
        private int fColumnCount;

        protected override bool CompareFields(ObjectContents ObjContents, IField[] Fields, Datablock ValueSpace, IdTranslationList TranslationList, IDatabaseCollection Databases, int TimeStamp)
        {
            if (Fields != null)
            {
                // Works on a shallow copy of the caller's array, so later steps never touch the
                // caller's array.
                Fields = ((IField[])(Fields.Clone()));
            }

            int i;
            int j;

            bool Result;

            object[] LocalArray = new object[ColumnReferences.Count];

            // Takes the first ColumnReferences.Count fields in column order; with three columns, i
            // runs 0, 1, 2. Fields must therefore hold at least that many entries, or indexing
            // throws.
            for (j = ColumnReferences.Count - 1, i = 0; i <= j; ++i)
            {
                LocalArray[i] = Fields[i].Value;
            }

            // GetEnsuredValue supplies the member value held in ObjContents, and the mapping
            // compares it with the raw column values.
            Result = fMapping.IsEqual(GetEnsuredValue(ObjContents), LocalArray);

            return Result;
        }

        public override void ValueFromFields(ObjectContents ObjContents, TInexactIdList RequiresExactification, params IField[] Fields)
        {
            System.Exception E;
            int i, j;

            if (Fields != null)
            {
                Fields = ((IField[])(Fields.Clone()));
            }

            object[] LocalArray = new object[ColumnReferences.Count];
            for (j = ColumnReferences.Count - 1, i = 0; i <= j; ++i)
            {
                LocalArray[i] = Fields[i].Value;
            }

            try
            {
                // ColumnsToValue turns the raw column values into one member value, which replaces
                // the member at MemberIndex.
                ObjContents.SetMember(MemberIndex, fMapping.ColumnsToValue(LocalArray));
            }
            catch (System.Exception Caught)
            {
                E = Caught;
                // The message has three lines: the object and attribute expression names, the
                // exception type name, and the exception message. The caught exception is not
                // attached as an inner exception.
                throw new EcoException(string.Format(Eco.Internal.Units.BoldPMConsts.sErrorReadingQueryFields, new object[] {ObjectPersistenceMapper.ExpressionName, this.ExpressionName})
                 + System.Environment.NewLine + string.Format(Eco.Internal.Units.BoldPMConsts.sErrorString , new object[] {E.GetType().Name})
                 + System.Environment.NewLine + string.Format(Eco.Internal.Units.BoldPMConsts.sMessageString , new object[] {E.Message}));
            }
        }

        public override void ValueToParams(ObjectContents ObjContents, Datablock ValueSpace, IDataParameter[] Params, IdTranslationList TranslationList, TDatabaseCollection Databases)
        {
            System.Exception E;

            try
            {
                // The mapping writes the current member value into the supplied parameters; any
                // failure is rewrapped below in the same three-line form used for reading.
                fMapping.ValueToParameters(GetEnsuredValue(ObjContents), Params);
            }
            catch (System.Exception Caught)
            {
                E = Caught;

                throw new EcoException(string.Format(Eco.Internal.Units.BoldPMConsts.sErrorSettingQueryParams , new object[]{ObjectPersistenceMapper.ExpressionName, this.ExpressionName})
                               + System.Environment.NewLine + string.Format(Eco.Internal.Units.BoldPMConsts.sErrorString , new object[] {E.GetType().Name}) + System.Environment.NewLine + string.Format(Eco.Internal.Units.BoldPMConsts.sMessageString , new object[] {E.Message}));
            }
        }

        public override string BooleanTrueString { get
        {
            string Result;

            // Only mappings that implement INonBooleanBooleanMapping supply a true string; any
            // other mapping yields an empty string.
            if (fMapping is INonBooleanBooleanMapping)
            {
                Result = ((INonBooleanBooleanMapping)fMapping).TrueString;
            }
            else
            {
                Result = "";
            }

            return Result;
        } }

        public TBoldGenericAttributeMapper(AttributeDefinition AttributeDef, IClass umlClass, TBoldObjectPersistenceMapper Owner, int MemberIndex, IAttributemapping Mapping, IAttribute attr)
                : base(umlClass, Owner, MemberIndex, attr)
        {
            fMapping = Mapping;
            // Nullability is taken from the first column only. With no columns or a null
            // AttributeDef, fAllowNull keeps whatever the base class set.
            if ((AttributeDef != null ? AttributeDef.Columns.Count : 0) > 0)
            {
                fAllowNull = AttributeDef.Columns[0].AllowNull;
            }
            // A null AttributeDef counts as no columns, matching the check above.
            fColumnCount = AttributeDef != null ? AttributeDef.Columns.Count : 0;
        }
    }
}
