// Stand-in for the `Elrevia.Delphi` runtime's class references (TClass metaclasses) in Elrevia.Delphi.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Elrevia.Delphi
{
	/// <summary>
	/// A Delphi class reference: the object that stands for a class (its metaclass). Each Delphi class
	/// has a nested factory deriving from this that sets FInstanceTypeHandle to the class and adds
	/// the class's virtual constructors. The parts name this base in several ways (DelphiClassType,
	/// DelphiClassFactoryBase, ...); those names derive from it in one line, and a TClass value
	/// converts to each of them.
	/// </summary>
	public class DelphiClassRef
	{
		protected RuntimeTypeHandle FInstanceTypeHandle;
		protected DelphiClassRef FClassParent;

		private static readonly List<DelphiClassRef> created = new List<DelphiClassRef>();
		private static readonly Dictionary<Type, DelphiClassRef> byType = new Dictionary<Type, DelphiClassRef>();
		private static readonly Dictionary<Type, DelphiClassRef> plainByType = new Dictionary<Type, DelphiClassRef>();

		public DelphiClassRef()
		{
			lock (created)
				created.Add(this);
		}

		/// <summary>The class this reference stands for.</summary>
		public Type InstanceType
		{
			get { return Type.GetTypeFromHandle(FInstanceTypeHandle); }
		}

		/// <summary>The parent class's reference: the one a factory names, else the one of the base type.</summary>
		internal DelphiClassRef Parent()
		{
			if (FClassParent != null)
				return FClassParent;
			Type t = InstanceType;
			return t == null || t.BaseType == null ? null : Of(t.BaseType);
		}

		/// <summary>
		/// The class reference of a type: the factory nested in the type (its class constructor creates
		/// it), else a plain reference made once for the type.
		/// </summary>
		public static DelphiClassRef Of(Type type)
		{
			if (type == null)
				return null;
			lock (byType)
			{
				DelphiClassRef result;
				if (byType.TryGetValue(type, out result))
					return result;
			}
			foreach (Type nested in type.GetNestedTypes(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic))
				if (typeof(DelphiClassRef).IsAssignableFrom(nested) && !nested.ContainsGenericParameters)
					RuntimeHelpers.RunClassConstructor(nested.TypeHandle);
			DelphiClassRef found = null;
			lock (created)
				foreach (DelphiClassRef c in created)
					if (c.FInstanceTypeHandle.Equals(type.TypeHandle))
					{
						found = c;
						break;
					}
			lock (byType)
			{
				DelphiClassRef result;
				if (byType.TryGetValue(type, out result))
					return result;
				if (found == null)
					found = Plain(type);
				byType[type] = found;
				return found;
			}
		}

		/// <summary>A reference of the most derived name (so it is each of them) for a type.</summary>
		internal static DelphiClassRef Plain(Type type)
		{
			lock (plainByType)
			{
				DelphiClassRef result;
				if (!plainByType.TryGetValue(type, out result))
				{
					result = new __na21253d601aa31a4612b438b();
					result.FInstanceTypeHandle = type.TypeHandle;
					plainByType[type] = result;
				}
				return result;
			}
		}

		public override string ToString()
		{
			Type t = InstanceType;
			return t == null ? base.ToString() : t.Name;
		}
	}

	/// <summary>The class reference base under the name some parts use.</summary>
	public class DelphiClassType : DelphiClassRef
	{
	}

	/// <summary>The class reference base under the name some parts use.</summary>
	public class DelphiClassFactoryBase : DelphiClassType
	{
	}

	/// <summary>The class reference base under the encoded name some parts use.</summary>
	public class __na21253d601aa31a4612b438b : DelphiClassFactoryBase
	{
	}

	/// <summary>
	/// A class reference value (Delphi's TClass). It is what TObjectHelper returns, and converts to
	/// each name of the class reference base: to the reference itself where it is of that name, else
	/// to a plain reference for the same class.
	/// </summary>
	public struct TClass
	{
		private readonly DelphiClassRef value;

		public TClass(DelphiClassRef value) { this.value = value; }

		public DelphiClassRef Value { get { return value; } }

		public Type InstanceType { get { return value == null ? null : value.InstanceType; } }

		private T As<T>() where T : DelphiClassRef
		{
			if (value == null)
				return null;
			return value as T ?? (T)DelphiClassRef.Plain(value.InstanceType);
		}

		public static implicit operator TClass(DelphiClassRef value) { return new TClass(value); }
		public static implicit operator TClass(Type type) { return new TClass(DelphiClassRef.Of(type)); }
		public static implicit operator DelphiClassRef(TClass c) { return c.value; }
		public static implicit operator DelphiClassType(TClass c) { return c.As<DelphiClassType>(); }
		public static implicit operator DelphiClassFactoryBase(TClass c) { return c.As<DelphiClassFactoryBase>(); }
		public static implicit operator __na21253d601aa31a4612b438b(TClass c) { return c.As<__na21253d601aa31a4612b438b>(); }

		public override string ToString() { return value == null ? "" : value.ToString(); }
	}
}
