using System;
using System.Globalization;
using System.Reflection;
using Elrevia.Delphi;

namespace Eco.Internal
{
	// The converters the type system installs between its standard attribute types (see
	// TBoldSystemTypeInfo.InstallStandardConverters): 01-08 between Delphi's string and boolean
	// types and .NET's, 09-23 widening between numbers, 24-30 narrowing for assignments (these
	// throw OverflowException when the value does not fit).

	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	internal static class TypeConverterSupport
	{
		/// <summary>A Delphi boolean (any value with an implicit conversion to bool) as bool.</summary>
		internal static object ToBoolean(object value)
		{
			if (value is bool)
				return value;
			if (value is IConvertible)
				return System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
			MethodInfo op = FindOperator(value.GetType(), value.GetType(), typeof(bool));
			if (op != null)
				return op.Invoke(null, new object[] { value });
			throw new InvalidCastException(value.GetType().FullName);
		}

		/// <summary>A bool as the Delphi boolean type of the given name (ByteBool, WordBool, LongBool).</summary>
		internal static object FromBoolean(object value, string typeName)
		{
			Type target = typeof(Elrevia.Delphi.DelphiClassRef).Assembly.GetType(typeName);
			if (target == null)
				return value;
			MethodInfo op = FindOperator(target, typeof(bool), target);
			if (op != null)
				return op.Invoke(null, new object[] { System.Convert.ToBoolean(value, CultureInfo.InvariantCulture) });
			throw new InvalidCastException(typeName);
		}

		private static MethodInfo FindOperator(Type owner, Type from, Type to)
		{
			foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
				if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == to)
				{
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && p[0].ParameterType == from)
						return m;
				}
			return null;
		}
	}

	/// <summary>ShortString to String.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter01 : ITypeConverter
	{
		public object Convert(object value) { return value.ToString(); }
	}

	/// <summary>String to ShortString (at most 255 characters).</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter02 : ITypeConverter
	{
		public object Convert(object value)
		{
			string s = value.ToString();
			return s.Length > 255 ? s.Substring(0, 255) : s;
		}
	}

	/// <summary>ByteBool to Boolean.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter03 : ITypeConverter
	{
		public object Convert(object value) { return TypeConverterSupport.ToBoolean(value); }
	}

	/// <summary>Boolean to ByteBool.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter04 : ITypeConverter
	{
		public object Convert(object value) { return TypeConverterSupport.FromBoolean(value, "Elrevia.Delphi.ByteBool"); }
	}

	/// <summary>WordBool to Boolean.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter05 : ITypeConverter
	{
		public object Convert(object value) { return TypeConverterSupport.ToBoolean(value); }
	}

	/// <summary>Boolean to WordBool.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter06 : ITypeConverter
	{
		public object Convert(object value) { return TypeConverterSupport.FromBoolean(value, "Elrevia.Delphi.WordBool"); }
	}

	/// <summary>LongBool to Boolean.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter07 : ITypeConverter
	{
		public object Convert(object value) { return TypeConverterSupport.ToBoolean(value); }
	}

	/// <summary>Boolean to LongBool.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter08 : ITypeConverter
	{
		public object Convert(object value) { return TypeConverterSupport.FromBoolean(value, "Elrevia.Delphi.LongBool"); }
	}

	/// <summary>Byte to Int32.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter09 : ITypeConverter
	{
		public object Convert(object value) { return (int)(byte)value; }
	}

	/// <summary>Byte to Double.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter10 : ITypeConverter
	{
		public object Convert(object value) { return (double)(byte)value; }
	}

	/// <summary>SByte to Int32.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter11 : ITypeConverter
	{
		public object Convert(object value) { return (int)(sbyte)value; }
	}

	/// <summary>SByte to Double.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter12 : ITypeConverter
	{
		public object Convert(object value) { return (double)(sbyte)value; }
	}

	/// <summary>Int16 to Int32.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter13 : ITypeConverter
	{
		public object Convert(object value) { return (int)(short)value; }
	}

	/// <summary>Int16 to Double.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter14 : ITypeConverter
	{
		public object Convert(object value) { return (double)(short)value; }
	}

	/// <summary>UInt16 to Int32.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter15 : ITypeConverter
	{
		public object Convert(object value) { return (int)(ushort)value; }
	}

	/// <summary>UInt16 to Double.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter16 : ITypeConverter
	{
		public object Convert(object value) { return (double)(ushort)value; }
	}

	/// <summary>Int32 to Double.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter17 : ITypeConverter
	{
		public object Convert(object value) { return (double)(int)value; }
	}

	/// <summary>Int32 to Int64.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter18 : ITypeConverter
	{
		public object Convert(object value) { return (long)(int)value; }
	}

	/// <summary>UInt32 to Int64.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter19 : ITypeConverter
	{
		public object Convert(object value) { return (long)(uint)value; }
	}

	/// <summary>UInt32 to Double.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter20 : ITypeConverter
	{
		public object Convert(object value) { return (double)(uint)value; }
	}

	/// <summary>Int64 to Double.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter21 : ITypeConverter
	{
		public object Convert(object value) { return (double)(long)value; }
	}

	/// <summary>Int32 to Single.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter22 : ITypeConverter
	{
		public object Convert(object value) { return (float)(int)value; }
	}

	/// <summary>Single to Double.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter23 : ITypeConverter
	{
		public object Convert(object value) { return (double)(float)value; }
	}

	/// <summary>Int32 to SByte, for assignment.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter24 : ITypeConverter
	{
		public object Convert(object value) { return checked((sbyte)(int)value); }
	}

	/// <summary>Int32 to Byte, for assignment.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter25 : ITypeConverter
	{
		public object Convert(object value) { return checked((byte)(int)value); }
	}

	/// <summary>Int32 to Int16, for assignment.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter26 : ITypeConverter
	{
		public object Convert(object value) { return checked((short)(int)value); }
	}

	/// <summary>Int32 to UInt16, for assignment.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter27 : ITypeConverter
	{
		public object Convert(object value) { return checked((ushort)(int)value); }
	}

	/// <summary>Double to Single, for assignment (out of range gives infinity, as a float cast does).</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter28 : ITypeConverter
	{
		public object Convert(object value) { return (float)(double)value; }
	}

	/// <summary>Int64 to Int32, for assignment.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter29 : ITypeConverter
	{
		public object Convert(object value) { return checked((int)(long)value); }
	}

	/// <summary>Int64 to UInt32, for assignment.</summary>
	[TUnitName("Elrevia.Eco.Internal.BoldSystemRT")]
	public class TypeConverter30 : ITypeConverter
	{
		public object Convert(object value) { return checked((uint)(long)value); }
	}
}
