// Stand-in for the `vjslib` runtime's com.ms.vjsharp.lang.ObjectImpl: java.lang.Object's methods over System.Object.
using System;
using System.Reflection;
using System.Threading;

namespace com.ms.vjsharp.lang
{
	public sealed class ObjectImpl
	{
		private static readonly MethodInfo memberwiseClone =
			typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		private ObjectImpl() { }

		/// <summary>Object.clone(): a shallow copy, refused unless the object is java.lang.Cloneable; arrays always copy.</summary>
		public static object clone(object obj)
		{
			if (obj == null)
				throw new java.lang.NullPointerException();
			Array array = obj as Array;
			if (array != null)
				return array.Clone();
			if (!(obj is java.lang.Cloneable) && !(obj is ICloneable) && !declaresCloneable(obj.GetType()))
				throw new java.lang.CloneNotSupportedException(obj.GetType().FullName);
			return memberwiseClone.Invoke(obj, null);
		}

		/// <summary>Whether the type or a base names java/lang/Cloneable in its JavaInterfaces attribute.</summary>
		private static bool declaresCloneable(Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
				foreach (global::com.ms.vjsharp.cor.JavaInterfaces a in t.GetCustomAttributes(typeof(global::com.ms.vjsharp.cor.JavaInterfaces), false))
					if (a.Interfaces != null && a.Interfaces.IndexOf("java/lang/Cloneable", StringComparison.Ordinal) >= 0)
						return true;
			return false;
		}

		/// <summary>Object.getClass().</summary>
		public static java.lang.Class getClass(object obj)
		{
			if (obj == null)
				throw new java.lang.NullPointerException();
			return java.lang.Class.FromType(obj.GetType());
		}

		/// <summary>Object.toString() as java.lang.Object itself writes it: the class name, '@' and the hash code in hex.</summary>
		public static string jloToString(object obj)
		{
			return obj.GetType().FullName + "@" + obj.GetHashCode().ToString("x");
		}

		/// <summary>obj.toString() on any object: its own ToString.</summary>
		public static string toString(object obj)
		{
			if (obj == null)
				throw new java.lang.NullPointerException();
			return obj.ToString();
		}

		private static void checkOwner(object obj)
		{
			if (obj == null)
				throw new java.lang.NullPointerException();
			if (!Monitor.IsEntered(obj))
				throw new java.lang.IllegalMonitorStateException("current thread not owner");
		}

		public static void notify(object obj)
		{
			checkOwner(obj);
			Monitor.Pulse(obj);
		}

		public static void notifyAll(object obj)
		{
			checkOwner(obj);
			Monitor.PulseAll(obj);
		}

		public static void wait(object obj)
		{
			wait(obj, 0L);
		}

		/// <summary>Waits (inside lock(obj)) for a notify or the timeout; 0 waits without limit. An interrupt is an InterruptedException.</summary>
		public static void wait(object obj, long timeout)
		{
			if (timeout < 0)
				throw new java.lang.IllegalArgumentException("timeout value is negative");
			checkOwner(obj);
			if (java.lang.Thread.interrupted())
				throw new java.lang.InterruptedException();
			try
			{
				if (timeout == 0)
					Monitor.Wait(obj);
				else
					Monitor.Wait(obj, timeout > int.MaxValue ? int.MaxValue : (int)timeout);
			}
			catch (ThreadInterruptedException)
			{
				java.lang.Thread.interrupted();
				throw new java.lang.InterruptedException();
			}
		}
	}
}
