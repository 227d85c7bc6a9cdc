using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// One item of TParameters: a command parameter. Its properties are kept here and mirrored
	/// into the ADO parameter object once one is attached (FParameter); while one is attached,
	/// reads come from it, so values set by the provider (output parameters) are seen.
	/// </summary>
	public partial class TParameter : TCollectionItem
	{
		internal _Parameter FParameter;

		internal string FName = "";

		internal TFieldType FDataType = TFieldType.ftUnknown;

		internal TParameterDirection FDirection = TParameterDirection.pdInput;

		internal int FSize;

		/// <summary>
		/// Unset means DBNull, not a null reference, so Value never returns null while no ADO
		/// object is attached.
		/// </summary>
		internal object FValue = DBNull.Value;

		public TParameter(TCollection Collection) : base(Collection)
		{
		}

		internal TParameters Parameters
		{
			get { return (TParameters)Collection; }
		}

		/// <summary>
		/// The ADO parameter object, created from the properties set so far on first use.
		/// </summary>
		public _Parameter ParameterObject
		{
			get
			{
				if (FParameter == null)
				{
					// Built from the cached fields; a Null value is not copied, leaving the new
					// object's own value.
					FParameter = Parameters.Create_Parameter(FName, FDataType, FDirection, FSize);
					if (!(FValue is DBNull) && FValue != null)
					{
						FParameter.Value = Elrevia.Vcl.Units.ADODB.VariantToOleVarData(FValue);
					}
				}
				return FParameter;
			}
		}

		public string Name
		{
			get { return FParameter != null ? FParameter.Name : FName; }
			set
			{
				FName = value ?? "";
				if (FParameter != null)
				{
					FParameter.Name = FName;
				}
				Changed(false);
			}
		}

		protected internal override string GetDisplayName()
		{
			string name = Name;
			// An empty name falls back to the base display name.
			return string.IsNullOrEmpty(name) ? base.GetDisplayName() : name;
		}

		public TFieldType DataType
		{
			get { return FParameter != null ? Elrevia.Vcl.Units.ADODB.ADOTypeToFieldType(FParameter.Type_, true) : FDataType; }
			set
			{
				FDataType = value;
				if (FParameter != null)
				{
					// Indexes DataTypeValues by TFieldType ordinal, so that table must follow
					// TFieldType's order.
					FParameter.Type_ = Elrevia.Vcl.Units.ADODB.DataTypeValues[(int)value];
				}
				Changed(false);
			}
		}

		public TParameterDirection Direction
		{
			get { return FParameter != null ? (TParameterDirection)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.ParameterDirectionValues, FParameter.Direction) : FDirection; }
			set
			{
				FDirection = value;
				if (FParameter != null)
				{
					FParameter.Direction = Elrevia.Vcl.Units.ADODB.ParameterDirectionValues[(int)value];
				}
				Changed(false);
			}
		}

		public int Size
		{
			get { return FParameter != null ? FParameter.Size : FSize; }
			set
			{
				FSize = value;
				if (FParameter != null)
				{
					FParameter.Size = value;
				}
				Changed(false);
			}
		}

		/// <summary>The value; Null (DBNull) until one is set.</summary>
		public object Value
		{
			get { return FParameter != null ? Elrevia.Vcl.Units.ADODB.OleVarDataToVariant(FParameter.Value) : FValue; }
			set
			{
				FValue = value ?? DBNull.Value;
				// The type is inferred only while ftUnknown: setting 5 first gives ftInteger, and
				// later values never change it.
				if (FDataType == TFieldType.ftUnknown && !(FValue is DBNull))
				{
					FDataType = VarTypeToDataType(FValue);
				}
				if (FParameter != null)
				{
					FParameter.Value = Elrevia.Vcl.Units.ADODB.VariantToOleVarData(FValue);
				}
			}
		}

		/// <summary>Same name, type, direction, size and value.</summary>
		public bool IsEqual(TParameter Value)
		{
			// Compares through the getters, so an attached object's values count. object.Equals on
			// boxed values treats int 5 and long 5 as different.
			return Value != null
				&& string.Equals(Name, Value.Name, StringComparison.Ordinal)
				&& DataType == Value.DataType
				&& Direction == Value.Direction
				&& Size == Value.Size
				&& object.Equals(this.Value, Value.Value);
		}

		/// <summary>Copies another parameter or a TParam (name, type, direction, size, value).</summary>
		public override void Assign(TPersistent Source)
		{
			TParameter parameter = Source as TParameter;
			if (parameter != null)
			{
				// DataType is set before Value so the Value setter does not infer a type over it.
				Name = parameter.Name;
				DataType = parameter.DataType;
				Direction = parameter.Direction;
				Size = parameter.Size;
				Value = parameter.Value;
				return;
			}
			TParam param = Source as TParam;
			if (param != null)
			{
				Name = param.Name;
				DataType = param.DataType;
				// ptInput and any other kind map to pdInput.
				switch (param.ParamType)
				{
					case TParamType.ptOutput:
						Direction = TParameterDirection.pdOutput;
						break;
					case TParamType.ptInputOutput:
						Direction = TParameterDirection.pdInputOutput;
						break;
					case TParamType.ptResult:
						Direction = TParameterDirection.pdReturnValue;
						break;
					default:
						Direction = TParameterDirection.pdInput;
						break;
				}
				// A TParam size of 0 keeps this parameter's current size.
				if (param.Size != 0)
				{
					Size = param.Size;
				}
				Value = param.Value;
				return;
			}
			base.Assign(Source);
		}

		/// <summary>Takes a field's type, size and current value (a master field's, for example).</summary>
		public void Assign(TField Source)
		{
			DataType = Source.DataType;
			// Size is copied only for string fields; a null Source throws NullReferenceException.
			if (Source.DataType == TFieldType.ftString || Source.DataType == TFieldType.ftFixedChar || Source.DataType == TFieldType.ftWideString)
			{
				Size = Source.Size;
			}
			Value = Source.Value;
		}

		private static TFieldType VarTypeToDataType(object Value)
		{
			// Value must be non-null. Char maps to ftString, byte[] to ftBlob, and anything else
			// unmatched to ftVariant.
			switch (Type.GetTypeCode(Value.GetType()))
			{
				case TypeCode.String:
				case TypeCode.Char:
					return TFieldType.ftString;
				case TypeCode.Boolean:
					return TFieldType.ftBoolean;
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
					return TFieldType.ftSmallint;
				case TypeCode.Int32:
				case TypeCode.UInt32:
					return TFieldType.ftInteger;
				case TypeCode.Int64:
				case TypeCode.UInt64:
					return TFieldType.ftLargeint;
				case TypeCode.Single:
				case TypeCode.Double:
					return TFieldType.ftFloat;
				case TypeCode.Decimal:
					return TFieldType.ftBCD;
				case TypeCode.DateTime:
					return TFieldType.ftDateTime;
				default:
					return Value is byte[] ? TFieldType.ftBlob : TFieldType.ftVariant;
			}
		}
	}
}
