// Stand-in for the `Elrevia.Delphi` runtime's Elrevia.Delphi.TObjectHelper (the TObject methods every class forwards to).
using System;
using System.Reflection;

namespace Elrevia.Delphi
{
	public static class TObjectHelper
	{
		private const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase;

		/// <summary>Frees the object: disposes it where it is disposable; nil is ignored.</summary>
		public static void Free(object Self)
		{
			IDisposable disposable = Self as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}

		/// <summary>The class reference of the object's class.</summary>
		public static TClass ClassType(object Self)
		{
			return Self == null ? default(TClass) : new TClass(DelphiClassRef.Of(Self.GetType()));
		}

		/// <summary>The class's short name, as Delphi's TObject.ClassName.</summary>
		public static string ClassName(DelphiClassRef Self)
		{
			Type t = Self == null ? null : Self.InstanceType;
			return t == null ? "" : t.Name;
		}

		/// <summary>Compares the class name without regard to case.</summary>
		public static bool ClassNameIs(DelphiClassRef Self, string Name)
		{
			return string.Equals(ClassName(Self), Name ?? "", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The parent class's reference; none above the root class.</summary>
		public static TClass ClassParent(DelphiClassRef Self)
		{
			return new TClass(Self == null ? null : Self.Parent());
		}

		/// <summary>The class's type information (its .NET type).</summary>
		public static Type ClassInfo(DelphiClassRef Self)
		{
			return Self == null ? null : Self.InstanceType;
		}

		/// <summary>True when the class is AClass or descends from it.</summary>
		public static bool InheritsFrom(DelphiClassRef Self, DelphiClassRef AClass)
		{
			Type t = Self == null ? null : Self.InstanceType;
			Type a = AClass == null ? null : AClass.InstanceType;
			return t != null && a != null && (t == a || t.IsSubclassOf(a));
		}

		/// <summary>The method of that name (any case), or null when the class has none.</summary>
		public static MemberInfo MethodAddress(DelphiClassRef Self, string AName)
		{
			Type t = Self == null ? null : Self.InstanceType;
			if (t == null || string.IsNullOrEmpty(AName))
				return null;
			foreach (MethodInfo m in t.GetMethods(AnyMember | BindingFlags.FlattenHierarchy))
				if (string.Equals(m.Name, AName, StringComparison.OrdinalIgnoreCase))
					return m;
			return null;
		}

		/// <summary>The name of a method found by MethodAddress; empty for none.</summary>
		public static string MethodName(DelphiClassRef Self, MemberInfo ACode)
		{
			return ACode == null ? "" : ACode.Name;
		}

		/// <summary>The field of that name (any case) in the object's class, or null when it has none.</summary>
		public static object FieldAddress(object Self, string AName)
		{
			if (Self == null || string.IsNullOrEmpty(AName))
				return null;
			for (Type t = Self.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(AName, AnyMember | BindingFlags.DeclaredOnly);
				if (f != null)
					return f;
			}
			return null;
		}

		/// <summary>
		/// Calls the object's handler for the message: the method marked [MessageMethod] with the id in
		/// the message's Msg member, nearest class first. Without one, DefaultHandler(ref object) is
		/// called where the object has it.
		/// </summary>
		public static void Dispatch(object Self, ref object Message)
		{
			if (Self == null || Message == null)
				return;
			int id;
			if (TryMessageId(Message, out id))
				for (Type t = Self.GetType(); t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length != 1 || !IsHandlerFor(m, id))
							continue;
						Type p = ps[0].ParameterType.IsByRef ? ps[0].ParameterType.GetElementType() : ps[0].ParameterType;
						object[] args = { Message };
						bool same = p.IsInstanceOfType(Message);
						if (!same)
						{
							// A handler taking a specific message record gets one built from the message.
							ConstructorInfo ctor = p.GetConstructor(new[] { Message.GetType() });
							if (ctor == null)
								continue;
							args[0] = ctor.Invoke(new[] { Message });
						}
						m.Invoke(Self, args);
						if (same)
							Message = args[0];
						return;
					}
			MethodInfo fallback = Self.GetType().GetMethod("DefaultHandler", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object).MakeByRefType() }, null);
			if (fallback != null)
			{
				object[] args = { Message };
				fallback.Invoke(Self, args);
				Message = args[0];
			}
		}

		private static bool IsHandlerFor(MethodInfo m, int id)
		{
			foreach (MessageMethodAttribute a in m.GetCustomAttributes(typeof(MessageMethodAttribute), false))
				if (a.MessageId == id)
					return true;
			return false;
		}

		private static bool TryMessageId(object message, out int id)
		{
			id = 0;
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;
			Type t = message.GetType();
			object value = null;
			FieldInfo f = t.GetField("Msg", flags);
			if (f != null)
				value = f.GetValue(message);
			else
			{
				PropertyInfo p = t.GetProperty("Msg", flags);
				if (p == null || p.GetIndexParameters().Length != 0)
					return false;
				value = p.GetValue(message, null);
			}
			if (!(value is IConvertible))
				return false;
			id = unchecked((int)Convert.ToInt64(value));
			return true;
		}
	}
}
