// Stand-in for the J# runtime's com.ms.vjsharp.lang.ObjectImpl (vjslib): java.lang.Object's methods over System.Object.
using System;
using System.Reflection;

namespace com.ms.vjsharp.lang
{
	public sealed class ObjectImpl
	{
		private static readonly MethodInfo memberwiseClone =
			typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		private ObjectImpl() { }

		/// <summary>Object.clone(): a shallow copy, refused unless the object is java.lang.Cloneable.</summary>
		public static object clone(object obj)
		{
			if (obj == null)
				throw new java.lang.NullPointerException();
			if (!(obj is java.lang.Cloneable))
				throw new java.lang.CloneNotSupportedException(obj.GetType().FullName);
			return memberwiseClone.Invoke(obj, null);
		}

		/// <summary>Object.getClass().</summary>
		public static java.lang.Class getClass(object obj)
		{
			return java.lang.Class.FromType(obj.GetType());
		}

		/// <summary>Object.toString(): the class name, '@' and the hash code in hex.</summary>
		public static string jloToString(object obj)
		{
			return obj.GetType().FullName + "@" + obj.GetHashCode().ToString("x");
		}
	}
}
