namespace Eco
{
	using System;
	using System.Collections.Specialized;
	using Elrevia.Delphi;
	using Eco.Internal;
	using Eco.Persistence.Configuration;
	using Eco.Services;
	using Eco.UmlRt;

	/// <summary>
	/// Checks the OCL a model holds once the model is otherwise valid: each class's default string
	/// representation, each derived member's derivation expression and each constraint's body
	/// (which must be boolean) are parsed and typed in the context of their class. Every expression
	/// that fails adds a line to Violations naming the class, the element and the error.
	/// </summary>
	[TUnitNameAttribute("Elrevia.Eco.ModelValidator")]
	public class OCLValidityChecker
	{
		private readonly TMoldModel model;
		private readonly SqlDatabaseConfig sqlDatabaseConfig;
		private readonly StringCollection violations = new StringCollection();

		public OCLValidityChecker(TMoldModel Model, SqlDatabaseConfig SQLDatabaseConfig)
		{
			model = Model;
			sqlDatabaseConfig = SQLDatabaseConfig;
		}

		public StringCollection Violations
		{
			get { return violations; }
		}

		public void ValidateModel(IEcoTypeSystem TypeSystem, IOclTypeService OclTypeService)
		{
			violations.Clear();
			if ((TypeSystem == null) || (OclTypeService == null) || (TypeSystem.AllClasses == null))
				return;
			for (int i = 0; i < TypeSystem.AllClasses.Count; i++)
			{
				IClass umlClass = TypeSystem.AllClasses[i];
				string defaultString = umlClass.DefaultStringRepresentation;
				if (!string.IsNullOrEmpty(defaultString))
					Check(OclTypeService, umlClass, "DefaultStringRepresentation", defaultString, false);
				if (umlClass.AllStructuralFeatures != null)
				{
					for (int j = 0; j < umlClass.AllStructuralFeatures.Count; j++)
					{
						IStructuralFeature feature = umlClass.AllStructuralFeatures[j];
						// Inherited members are checked with the class that declares them.
						if (!ReferenceEquals(feature.Owner, umlClass) || (feature.EcoStructuralFeature == null))
							continue;
						if (feature.EcoStructuralFeature.IsDerived && !string.IsNullOrEmpty(feature.EcoStructuralFeature.DerivationOcl))
							Check(OclTypeService, umlClass, feature.Name, feature.EcoStructuralFeature.DerivationOcl, false);
					}
				}
				IConstraintCollection constraints = ((IModelElement) umlClass).Constraints;
				if (constraints != null)
				{
					for (int j = 0; j < constraints.Count; j++)
					{
						IConstraint constraint = constraints[j];
						if ((constraint.Body != null) && !string.IsNullOrEmpty(constraint.Body.Body))
							Check(OclTypeService, umlClass, constraint.Name, constraint.Body.Body, true);
					}
				}
			}
		}

		private void Check(IOclTypeService OclTypeService, IClass Context, string ElementName, string Expression, bool MustBeBoolean)
		{
			try
			{
				IClassifier type = OclTypeService.ExpressionType(Expression, Context, true);
				if (MustBeBoolean && (type != null) && (type.ObjectType != typeof(bool)))
					violations.Add(Context.Name + "." + ElementName + ": " + Elrevia.Delphi.Units.System.LoadResString(typeof(Eco.Internal.Units.BoldOclConst), Eco.Internal.Units.BoldOclConst.sBooleanOperatorRequired) + ": " + Expression);
			}
			catch (EBoldOCLError e)
			{
				violations.Add(Context.Name + "." + ElementName + ": " + e.Message);
			}
		}
	}
}
