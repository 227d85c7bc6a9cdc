using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Eco.Internal;

namespace Eco.Framework.DefaultImpl
{
	public partial class EcoSpaceImpl
	{
		/// <summary>The handler that connects the object space to its persistence mapper.</summary>
		internal TBoldSystemPersistenceHandler FPersistenceHandler;

		/// <summary>The class reference (metaclass) of EcoSpaceImpl.</summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class EcoSpaceImplPrototype : DelphiClassRef
		{
			public static EcoSpaceImplPrototype Instance;

			public EcoSpaceImplPrototype()
			{
				FInstanceTypeHandle = typeof(EcoSpaceImpl).TypeHandle;
			}

			static EcoSpaceImplPrototype()
			{
				Instance = new EcoSpaceImplPrototype();
				RuntimeHelpers.RunClassConstructor(typeof(EcoSpaceImpl).TypeHandle);
			}
		}
	}
}
