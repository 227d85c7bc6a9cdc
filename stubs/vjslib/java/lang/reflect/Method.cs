// Stand-in for the `vjslib` runtime's java.lang.reflect.Method and InvocationTargetException, over System.Reflection.
namespace java.lang.reflect
{
	public sealed class Method
	{
		private readonly global::System.Reflection.MethodInfo method;

		internal Method(global::System.Reflection.MethodInfo method)
		{
			this.method = method;
		}

		public string getName()
		{
			return method.Name;
		}

		public Class getDeclaringClass()
		{
			return Class.FromType(method.DeclaringType);
		}

		public Class getReturnType()
		{
			return Class.FromType(method.ReturnType);
		}

		public Class[] getParameterTypes()
		{
			global::System.Reflection.ParameterInfo[] ps = method.GetParameters();
			Class[] result = new Class[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				result[i] = Class.FromType(ps[i].ParameterType);
			return result;
		}

		/// <summary>Calls the method; an exception it throws comes back wrapped in InvocationTargetException.</summary>
		public object invoke(object obj, object[] args)
		{
			try
			{
				return method.Invoke(obj, args);
			}
			catch (global::System.MethodAccessException e)
			{
				throw new IllegalAccessException(e.Message);
			}
			catch (global::System.ArgumentException e)
			{
				throw new IllegalArgumentException(e.Message);
			}
			catch (global::System.Reflection.TargetInvocationException e)
			{
				throw new InvocationTargetException(e.InnerException);
			}
		}
	}

	public class InvocationTargetException : Exception
	{
		private readonly global::System.Exception target;

		public InvocationTargetException(global::System.Exception target) : base(null)
		{
			this.target = target;
		}

		public global::System.Exception getTargetException()
		{
			return target;
		}
	}
}
