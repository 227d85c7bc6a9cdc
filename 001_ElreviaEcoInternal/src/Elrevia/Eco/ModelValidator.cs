using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.Delphi;
using Eco.Internal;
using Eco.Internal.Units;
using Eco.Persistence.Configuration;
using Eco.UmlRt;

namespace Eco
{
	/// <summary>
	/// Checks the structure of a boldified model: names that OCL and the database can use, no
	/// name twice, association ends that fit together, abstract classes that can have objects,
	/// and, when a database configuration is given, names the database takes. Errors and
	/// warnings are recorded in Violations.
	/// </summary>
	[TUnitName("Elrevia.Eco.ModelValidator")]
	public class ModelValidator : AbstractModelValidator
	{
		public ModelValidator(TMoldModel UMLModel, SqlDatabaseConfig SQLDataBaseConfig)
			: base(UMLModel, SQLDataBaseConfig)
		{
		}

		/// <summary>Runs every check again; the earlier violations are cleared first.</summary>
		public void Validate()
		{
			ClearViolations();
			UMLModel.EnsureBoldified();
			// The model's own errors already name their element.
			for (int i = 0; i < UMLModel.Errors.Count; i++)
				Violations.Add(UMLModel.Errors[i]);
			foreach (NamedMoldClass named in SortedClasses())
				ValidateClass(named.MoldClass);
			Hashtable associationNames = new Hashtable();
			foreach (TMoldAssociation association in UMLModel.Associations)
			{
				if (associationNames.ContainsKey(association.Name))
					AddError(BoldMoldConsts.sDuplicateMemberName, new object[] { association.Name, UMLModel.Name }, association);
				associationNames[association.Name] = association;
				ValidateAssociation(association);
			}
		}

		private List<NamedMoldClass> SortedClasses()
		{
			List<NamedMoldClass> result = new List<NamedMoldClass>();
			foreach (TMoldClass c in UMLModel.Classes)
				if (!c.IsImplicitRoot)
					result.Add(new NamedMoldClass(c.Name, c));
			result.Sort(delegate(NamedMoldClass a, NamedMoldClass b) { return a.CompareTo(b); });
			return result;
		}

		private void ValidateName(TMoldElement element, bool persistent)
		{
			if (!ReflectionReader.IsIdentifier(element.Name))
				AddError(BoldMoldConsts.sNameNotAnIdentifier, new object[] { element.Name }, element);
			if (!persistent || SQLDataBaseConfig == null)
				return;
			if (SQLDataBaseConfig.MaxDbIdentifierLength > 0 && element.Name.Length > SQLDataBaseConfig.MaxDbIdentifierLength
				&& element["ColumnName"].Length == 0 && element["TableName"].Length == 0)
				AddError(BoldMoldConsts.sNameTooLongForDatabase, new object[] { element.Name, SQLDataBaseConfig.MaxDbIdentifierLength }, element);
			if (SQLDataBaseConfig.IsReservedWord(element.Name) && element["ColumnName"].Length == 0 && element["TableName"].Length == 0)
				AddError(BoldMoldConsts.sNameIsReservedWord, new object[] { element.Name }, element);
		}

		private void ValidateClass(TMoldClass c)
		{
			ValidateName(c, c.EffectivePersistent);
			if (c.IsAbstract && c.SubClasses.Count == 0)
				AddWarning(BoldMoldConsts.sAbstractClassWithoutSubclasses, new object[] { c.Name }, c);
			foreach (TMoldMember m in c.Members)
			{
				TMoldRole role = m as TMoldRole;
				if (role != null && role.RoleType != AssociationEndKind.Normal)
					continue;
				if (role == null || role.Navigable)
					ValidateName(m, m.EffectivePersistent);
				if (role != null && role.Navigable)
					ValidateRoleType(role);
				TMoldAttribute attribute = m as TMoldAttribute;
				if (attribute != null)
				{
					if (attribute.EffectiveTypeName.Length == 0)
						AddError(BoldMoldConsts.sAttributeHasNoType, new object[] { m.Name }, m);
					else if (attribute.BoxedType == null && attribute.TypeName.Length > 0 && Array.IndexOf(StandardTypeNames(), attribute.TypeName) < 0)
						AddError(BoldMoldConsts.sUnknownAttributeType, new object[] { attribute.TypeName }, m);
				}
			}
		}

		/// <summary>
		/// The code type of an end read from code must hold the class it leads to: the class
		/// itself for a single end, a list of it for an end of many.
		/// </summary>
		private void ValidateRoleType(TMoldRole role)
		{
			if (role.BoxedType == null || role.OtherClass == null || role.OtherClass.ObjectType == null)
				return;
			Type target = role.OtherClass.ObjectType;
			Type element = ReflectionReader.ElementTypeOf(role.BoxedType);
			bool fits;
			if (role.Multi)
				fits = element != null && element.IsAssignableFrom(target);
			else
				fits = role.BoxedType.IsAssignableFrom(target);
			if (!fits)
				AddError(BoldMoldConsts.sRoleTypeMismatch, new object[] { role.Name, role.BoxedType.Name, role.OtherClass.Name }, role);
		}

		private static string[] StandardTypeNames()
		{
			string[] result = new string[TBoldPredefinedTypes.StandardTypes.Length];
			for (int i = 0; i < result.Length; i++)
				result[i] = TBoldPredefinedTypes.StandardTypes[i].FullName;
			return result;
		}

		private void ValidateAssociation(TMoldAssociation association)
		{
			TMoldRole a = association.Roles[0];
			TMoldRole b = association.Roles[1];
			if (a == null || b == null)
				return;
			// Multiplicities that cannot be read are errors of the model itself (see TMoldModel.Boldify).
			if (a.Aggregation == AggregationKind.Composite && b.Aggregation == AggregationKind.Composite)
				AddError(BoldMoldConsts.sCompositeBothEnds, new object[] { association.Name }, association);
			if (!a.Navigable && !b.Navigable)
				AddWarning(BoldMoldConsts.sRoleHasNoAssociation, new object[] { association.Name }, association);
		}
	}
}
