/*
 * Maps one model attribute to one database column through a pluggable single-column mapping.
 * Reading goes through ValueFromFields, which uses the generic mapping with the attribute's target
 * type when the mapping offers it and the plain mapping otherwise. Writing to a query parameter
 * and comparing against a stored field both use the plain mapping on the value from
 * GetEnsuredValue. Read and write errors are rethrown as EcoException naming the object and member
 * expressions. The constructor sets the mapping, target type, null rule and a column count of one.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Eco.Internal
{
	using Eco.Persistence;
	using Eco.DataRepresentation;
	using Eco.Exceptions;
	using Eco.Internal.Units;
	using Eco.UmlRt;
	using System.Data;
	using Eco.Persistence.Connection;
    using Eco.Persistence.ORMapping;
    
	[TUnitName("Eco.Internal.BoldPMappers")]
	public class TBoldGenericSingleColumnAttributeMapper : TBoldAbstractGenericAttributeMapper
	{
		private ISingleColumnAttributemapping fMapping;
		/// <summary>
		/// Same object as fMapping, set only when that mapping implements the generic interface;
		/// when it is null, reads fall back to the non-generic conversion.
		/// </summary>
		private IGenericSingleColumnAttributemapping fGenericMapping;
		private int fColumnCount;
		/// <summary>
		/// Object type of the attribute, given to the generic mapping so it can convert the column
		/// value to that exact type.
		/// </summary>
		private Type fTargetType;

		override protected bool CompareFields(ObjectContents ObjContents, IField[] Fields, Eco.DataRepresentation.Datablock ValueSpace, IdTranslationList TranslationList, IDatabaseCollection Databases, int TimeStamp)
		{
			bool result;
			// Only the first field is read, since this mapper owns exactly one column.
			if (Fields != null) Fields = (IField[]) Fields.Clone();
			result = fMapping.IsEqual(GetEnsuredValue(ObjContents), Fields[0].Value);
			return result;
		}

		override public void ValueFromFields(ObjectContents ObjContents, TInexactIdList RequiresExactification, params IField[] Fields)
		{
			if (Fields != null) Fields = (IField[]) Fields.Clone();
			try
			{
				if (fGenericMapping != null)
					ObjContents.SetMember(MemberIndex, fGenericMapping.ColumnToValue(Fields[0].Value, fTargetType));
				else
					ObjContents.SetMember(MemberIndex, fMapping.ColumnToValue(Fields[0].Value));
			}
			catch (Exception E)
			{
				// The new message puts the object and member expression names, the exception's
				// type name and its message on separate lines; of the caught exception, only its
				// type name and message are carried over.
				Exception E2 = E;
				throw new EcoException(string.Format(BoldPMConsts.sErrorReadingQueryField, ObjectPersistenceMapper.ExpressionName, ExpressionName) +
					Environment.NewLine + string.Format(BoldPMConsts.sErrorString,  E2.GetType().Name) + Environment.NewLine + string.Format(BoldPMConsts.sMessageString, E2.Message));
			}
		}

		override public void ValueToParams(ObjectContents ObjContents, Eco.DataRepresentation.Datablock ValueSpace, IDataParameter[] Params, IdTranslationList TranslationList, TDatabaseCollection Databases)
		{
			try
			{
				// Only the first parameter is filled, matching the single column.
				fMapping.ValueToParameter(GetEnsuredValue(ObjContents), Params[0]);
			}
			catch (Exception E)
			{
				Exception E2 = E;
				throw new EcoException(string.Format(BoldPMConsts.sErrorSettingQueryParam, ObjectPersistenceMapper.ExpressionName, ExpressionName) +
					Environment.NewLine + string.Format(BoldPMConsts.sErrorString, E2.GetType().Name) + Environment.NewLine + string.Format(BoldPMConsts.sMessageString, E2.Message));
			}
		}

		override public string BooleanTrueString { get
		{
			string result;
			// Only mappings that store booleans as non-boolean column values supply a true string;
			// every other mapping yields an empty string.
			if (fMapping is INonBooleanBooleanMapping)
				result = ((INonBooleanBooleanMapping) fMapping).TrueString;
			else
				result = "";
			return result;
		} }

		public bool UsesCompatibleMapping(ISingleColumnAttributemapping Mapping)
		{
			bool result;
			// Compatibility means identical runtime types, so a mapping whose type derives from
			// this one's still counts as incompatible.
			result = object.Equals(fMapping.GetType(), Mapping.GetType());
			return result;
		}

		override public void  CreatePersistentStorage(IDatabase Database)
		{
			base.CreatePersistentStorage(Database);
			// Runs after the base has created the storage, and is skipped for inherited members;
			// it uses the SQL names of the alias table and of the first column reference.
			if (fMapping is IAutoIncAttributemapping && !IsInherited)
				((IAutoIncAttributemapping) fMapping).MakeColumnAutoInc(Alias.Table.SqlName, ColumnReferences[0].Column.SqlName, Database);
		}

		public TBoldGenericSingleColumnAttributeMapper(AttributeDefinition AttributeDef, IClass umlClass, TBoldObjectPersistenceMapper Owner, int MemberIndex, ISingleColumnAttributemapping Mapping, IAttribute attr)
			: base(umlClass, Owner, MemberIndex, attr)
		{
			fMapping = Mapping;
			fTargetType = attr.Type_.ObjectType;
			if (fMapping is IGenericSingleColumnAttributemapping)
				fGenericMapping = (IGenericSingleColumnAttributemapping)fMapping;
			// When AttributeDef is null, the lifted comparison is false, so fAllowNull keeps the
			// value it already had.
			if (AttributeDef?.Columns.Count > 0)
				fAllowNull = ((StructuralFeatureDefinition)AttributeDef).Columns[0].AllowNull;
			fColumnCount = 1;
		}

		[System.ComponentModel.Browsable(false)]
		public ISingleColumnAttributemapping Mapping
		{
			get
			{
				return fMapping;
			}
		}
	}
}
