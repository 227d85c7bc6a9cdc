using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco
{
	public partial class AbstractModelValidator
	{
		/// <summary>The class reference (metaclass) of AbstractModelValidator and its descendants.</summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class AbstractModelValidatorPrototype : DelphiClassRef
		{
			public static AbstractModelValidatorPrototype Instance;

			public AbstractModelValidatorPrototype()
			{
				FInstanceTypeHandle = typeof(AbstractModelValidator).TypeHandle;
			}

			static AbstractModelValidatorPrototype()
			{
				Instance = new AbstractModelValidatorPrototype();
				// Instance is created first. Then AbstractModelValidator's static setup is forced
				// to run, so it is done before the class reference is used.
				RuntimeHelpers.RunClassConstructor(typeof(AbstractModelValidator).TypeHandle);
			}
		}
	}
}
