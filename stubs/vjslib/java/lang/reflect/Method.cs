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
	}
}
