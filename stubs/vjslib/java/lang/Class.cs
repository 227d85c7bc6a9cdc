// Stand-in for the J# runtime's java.lang.Class (vjslib), over System.Type.
namespace java.lang
{
	public sealed class Class
	{
		private readonly global::System.Type type;

		private Class(global::System.Type type)
		{
			this.type = type;
		}

		public static Class FromType(global::System.Type type)
		{
			return type == null ? null : new Class(type);
		}

		public string getName()
		{
			return type.FullName;
		}

		/// <summary>The public method of that name and parameter types, inherited ones included.</summary>
		public reflect.Method getMethod(string name, Class[] parameterTypes)
		{
			global::System.Type[] types = new global::System.Type[parameterTypes == null ? 0 : parameterTypes.Length];
			for (int i = 0; i < types.Length; i++)
				types[i] = parameterTypes[i].type;
			global::System.Reflection.MethodInfo method = type.GetMethod(name, types);
			if (method == null)
				throw new NoSuchMethodException(name);
			return new reflect.Method(method);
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
