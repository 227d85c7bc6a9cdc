using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;

namespace Eco.Vcl
{
	/// <summary>
	/// A root handle whose element is a variable of the type StaticValueTypeName, made by the
	/// EcoSpace's variable factory when the handle becomes active. InitialValues gives it its
	/// first value: one line per item for a collection type, the first line for a single value.
	/// The variable can then be changed through the dataset or by code (Element).
	/// </summary>
	[TUnitName("Eco.Vcl.VariableHandle")]
	public class TCustomVariableHandle : TRootHandle
	{
		private readonly TStringList fInitialValues = new TStringList();
		private IElement fVariable;

		public TCustomVariableHandle(Component AOwner) : base(AOwner)
		{
			fInitialValues.OnChange = new TNotifyEvent(InitialValuesChanged);
		}

		public TStrings InitialValues
		{
			get { return fInitialValues; }
			set { fInitialValues.Assign(value); }
		}

		private void InitialValuesChanged(object Sender)
		{
			DropVariable();
		}

		/// <summary>The variable is made again (with the initial values) on the next read.</summary>
		private void DropVariable()
		{
			if (fVariable != null)
			{
				fVariable = null;
				InternalElement = null;
				ElementChanged();
			}
		}

		protected internal override void ActiveChanged()
		{
			fVariable = null;
			InternalElement = null;
			base.ActiveChanged();
		}

		protected internal override void StaticContextChanged()
		{
			fVariable = null;
			InternalElement = null;
			base.StaticContextChanged();
		}

		protected internal override void EnsureInternalElement()
		{
			if (fVariable == null && EffectiveEnabled)
			{
				IClassifier type = GetStaticUmlType();
				IVariableFactoryService factory = GetEcoService(typeof(IVariableFactoryService)) as IVariableFactoryService;
				if (type != null && factory != null)
				{
					IElement variable = factory.CreateVariable(type);
					SetInitialValues(variable, factory);
					fVariable = variable;
				}
			}
			if (InternalElement != fVariable)
				InternalElement = fVariable;
		}

		private void SetInitialValues(IElement Variable, IVariableFactoryService Factory)
		{
			if (Variable == null || fInitialValues.Count == 0)
				return;
			IElementCollection collection = Variable as IElementCollection;
			if (collection != null)
			{
				IClassifier itemType = collection.UmlCollectionType != null ? collection.UmlCollectionType.ElementType : null;
				for (int i = 0; i < fInitialValues.Count; i++)
					collection.Add(itemType != null ? Factory.CreateConstant(itemType, ConvertValue(fInitialValues[i], itemType)) : Factory.CreateConstant(fInitialValues[i]));
			}
			else
				Variable.AsObject = ConvertValue(fInitialValues[0], Variable.UmlType);
		}

		/// <summary>A line of InitialValues as a value of the type (its .NET type's converter reads it).</summary>
		private static object ConvertValue(string Text, IClassifier Type)
		{
			if (Type == null || Type.ObjectType == null || Type.ObjectType == typeof(string) || Type.ObjectType == typeof(object))
				return Text;
			TypeConverter converter = TypeDescriptor.GetConverter(Type.ObjectType);
			if (converter != null && converter.CanConvertFrom(typeof(string)))
				return converter.ConvertFromInvariantString(Text);
			return Convert.ChangeType(Text, Type.ObjectType, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
