using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco
{
	partial class EcoServiceProvider
	{
		/// <summary>The class reference (metaclass) of EcoServiceProvider.</summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class EcoServiceProviderPrototype : DelphiClassRef
		{
			public static EcoServiceProviderPrototype Instance;

			public EcoServiceProviderPrototype()
			{
				FInstanceTypeHandle = typeof(EcoServiceProvider).TypeHandle;
			}

			static EcoServiceProviderPrototype()
			{
				Instance = new EcoServiceProviderPrototype();
				// Instance is created first. Then EcoServiceProvider's class constructor is
				// forced, so its static setup is complete once this reference is used.
				RuntimeHelpers.RunClassConstructor(typeof(EcoServiceProvider).TypeHandle);
			}
		}
	}
}
