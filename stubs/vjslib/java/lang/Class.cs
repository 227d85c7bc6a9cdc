// Stand-in for the `vjslib` runtime's java.lang.Class, over System.Type.
using System.Reflection;

namespace java.lang
{
	public sealed class Class
	{
		private const BindingFlags declared = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

		private readonly global::System.Type type;

		private Class(global::System.Type type)
		{
			this.type = type;
		}

		private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, Class> classes = new global::System.Collections.Generic.Dictionary<global::System.Type, Class>();

		/// <summary>The one Class of a type, as in Java, so that classes compare by reference.</summary>
		public static Class FromType(global::System.Type type)
		{
			if (type == null)
				return null;
			lock (classes)
			{
				Class c;
				if (!classes.TryGetValue(type, out c))
					classes[type] = c = new Class(type);
				return c;
			}
		}

		public static global::System.Type ToType(Class c)
		{
			return c == null ? null : c.type;
		}

		/// <summary>The class of that full name, searched in the loaded assemblies.</summary>
		public static Class forName(string className)
		{
			if (className == null)
				throw new NullPointerException();
			global::System.Type t = global::System.Type.GetType(className, false);
			if (t == null)
			{
				foreach (Assembly a in global::System.AppDomain.CurrentDomain.GetAssemblies())
				{
					t = a.GetType(className, false);
					if (t != null)
						break;
				}
			}
			if (t == null)
				throw new ClassNotFoundException(className);
			return FromType(t);
		}

		public string getName()
		{
			return type.FullName;
		}

		public Class getSuperclass()
		{
			return type.IsInterface ? null : FromType(type.BaseType);
		}

		public bool isInstance(object obj)
		{
			return type.IsInstanceOfType(obj);
		}

		/// <summary>A new instance made with the public constructor that takes no arguments.</summary>
		public object newInstance()
		{
			if (type.IsAbstract || type.IsInterface)
				throw new InstantiationException(type.FullName);
			ConstructorInfo ctor = type.GetConstructor(global::System.Type.EmptyTypes);
			if (ctor == null)
				throw new InstantiationException(type.FullName);
			if (!ctor.IsPublic)
				throw new IllegalAccessException(type.FullName);
			try
			{
				return ctor.Invoke(null);
			}
			catch (TargetInvocationException e)
			{
				// Java lets newInstance pass on whatever the constructor threw.
				global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		private static global::System.Type[] toTypes(Class[] parameterTypes)
		{
			global::System.Type[] types = new global::System.Type[parameterTypes == null ? 0 : parameterTypes.Length];
			for (int i = 0; i < types.Length; i++)
				types[i] = parameterTypes[i].type;
			return types;
		}

		/// <summary>The public method of that name and parameter types, inherited ones included.</summary>
		public reflect.Method getMethod(string name, Class[] parameterTypes)
		{
			MethodInfo method = type.GetMethod(name, toTypes(parameterTypes));
			if (method == null)
				throw new NoSuchMethodException(name);
			return new reflect.Method(method);
		}

		/// <summary>The method of that name and parameter types declared by this class itself, of any access.</summary>
		public reflect.Method getDeclaredMethod(string name, Class[] parameterTypes)
		{
			MethodInfo method = type.GetMethod(name, declared, null, toTypes(parameterTypes), null);
			if (method == null)
				throw new NoSuchMethodException(name);
			return new reflect.Method(method);
		}

		public reflect.Constructor getDeclaredConstructor(Class[] parameterTypes)
		{
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, toTypes(parameterTypes), null);
			if (ctor == null)
				throw new NoSuchMethodException(type.FullName + ".<init>");
			return new reflect.Constructor(ctor);
		}

		/// <summary>
		/// A file: URL of the named resource, looked for beside the assembly of this class: under the
		/// namespace's folders for a relative name, from the assembly's folder for a name starting
		/// with '/'. Null if there is no such file.
		/// </summary>
		public java.net.URL getResource(string name)
		{
			string @base = global::System.IO.Path.GetDirectoryName(type.Assembly.Location);
			if (string.IsNullOrEmpty(@base))
				@base = global::System.AppDomain.CurrentDomain.BaseDirectory;
			string relative;
			if (name.StartsWith("/", global::System.StringComparison.Ordinal))
				relative = name.Substring(1);
			else
			{
				string ns = type.Namespace;
				relative = string.IsNullOrEmpty(ns) ? name : ns.Replace('.', '/') + "/" + name;
			}
			foreach (string candidate in new string[] { relative, global::System.IO.Path.GetFileName(name) })
			{
				string path = global::System.IO.Path.Combine(@base, candidate.Replace('/', global::System.IO.Path.DirectorySeparatorChar));
				if (global::System.IO.File.Exists(path))
					return new java.net.URL(new global::System.Uri(path).AbsoluteUri);
			}
			return null;
		}

		/// <summary>"class X" or "interface X", as Java writes it.</summary>
		public override string ToString()
		{
			return (type.IsInterface ? "interface " : "class ") + type.FullName;
		}

		public override bool Equals(object obj)
		{
			return obj is Class && ((Class)obj).type == type;
		}

		public override int GetHashCode()
		{
			return type.GetHashCode();
		}
	}

	public class NoSuchMethodException : Exception
	{
		public NoSuchMethodException() { }
		public NoSuchMethodException(string message) : base(message) { }
	}

	public class IllegalAccessException : Exception
	{
		public IllegalAccessException() { }
		public IllegalAccessException(string message) : base(message) { }
	}
}
