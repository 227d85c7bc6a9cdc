// Stand-in for the `vjslib` runtime's java.lang.reflect.Constructor, over System.Reflection.ConstructorInfo.
namespace java.lang.reflect
{
	public sealed class Constructor
	{
		private readonly global::System.Reflection.ConstructorInfo ctor;

		internal Constructor(global::System.Reflection.ConstructorInfo ctor)
		{
			this.ctor = ctor;
		}

		/// <summary>Makes an instance; an exception the constructor throws comes back wrapped in InvocationTargetException.</summary>
		public object newInstance(object[] initargs)
		{
			if (ctor.DeclaringType.IsAbstract)
				throw new InstantiationException(ctor.DeclaringType.FullName);
			int expected = ctor.GetParameters().Length;
			if ((initargs == null ? 0 : initargs.Length) != expected)
				throw new IllegalArgumentException("wrong number of arguments");
			try
			{
				// A null value-type argument becomes its default; Java throws
				// IllegalArgumentException.
				return ctor.Invoke(initargs);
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
}
