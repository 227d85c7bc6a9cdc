using System;
using System.Globalization;
using Elrevia.Delphi;

namespace Eco.Internal
{
	/// <summary>Making boxed values of attribute types: the empty value of a type, and a value read from text.</summary>
	public partial class TBoxed
	{
		/// <summary>
		/// The value a new attribute of the type holds: "" for a string, an empty array for an
		/// array, the zero value for a value type (the first literal of an enum), else null.
		/// </summary>
		public static object CreateEmpty(Type type)
		{
			if (type == null)
				return null;
			if (type == typeof(string))
				return "";
			if (type.IsArray)
				return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
			{
				if (type.IsEnum)
				{
					Array values = Enum.GetValues(type);
					return values.Length > 0 ? values.GetValue(0) : Activator.CreateInstance(type);
				}
				return Activator.CreateInstance(type);
			}
			return null;
		}

		/// <summary>
		/// Reads a value of the type from text: enum literal names or indexes, "True"/"False",
		/// numbers and dates in the invariant culture (or the current one when useCurrentCulture),
		/// a GUID, Base64 for a byte array. Text that cannot be read throws FormatException.
		/// </summary>
		public static object CreateBoxedFromString(Type type, string value, bool useCurrentCulture)
		{
			if (type == null)
				return value;
			Type underlying = Nullable.GetUnderlyingType(type);
			if (underlying != null)
			{
				if (string.IsNullOrEmpty(value))
					return null;
				type = underlying;
			}
			CultureInfo culture = useCurrentCulture ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;
			if (type == typeof(string))
				return value ?? "";
			if (value == null)
				return CreateEmpty(type);
			value = value.Trim();
			if (type.IsEnum)
			{
				int index;
				if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
				{
					Array values = Enum.GetValues(type);
					if (index >= 0 && index < values.Length)
						return values.GetValue(index);
					return Enum.ToObject(type, index);
				}
				return Enum.Parse(type, value, true);
			}
			if (type == typeof(bool))
			{
				if (value == "1")
					return true;
				if (value == "0")
					return false;
				return bool.Parse(value);
			}
			if (type == typeof(Guid))
				return new Guid(value);
			if (type == typeof(TimeSpan))
				return TimeSpan.Parse(value, culture);
			if (type == typeof(DateTime))
				return DateTime.Parse(value, culture);
			if (type == typeof(byte[]))
				return Convert.FromBase64String(value);
			if (typeof(IConvertible).IsAssignableFrom(type))
				return Convert.ChangeType(value, type, culture);
			System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(type);
			if (converter != null && converter.CanConvertFrom(typeof(string)))
				return converter.ConvertFromString(null, culture, value);
			throw new FormatException(type.FullName);
		}
	}
}
