using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Eco
{
	internal partial class NamedMoldClass
	{
		/// <summary>The class reference (metaclass) of NamedMoldClass.</summary>
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class NamedClassRef : DelphiClassRef
		{
			public static NamedClassRef Instance;

			public NamedClassRef()
			{
				FInstanceTypeHandle = typeof(NamedMoldClass).TypeHandle;
			}

			static NamedClassRef()
			{
				Instance = new NamedClassRef();
				// Instance is created first. Then NamedMoldClass's class constructor runs, so its
				// statics are set before use.
				RuntimeHelpers.RunClassConstructor(typeof(NamedMoldClass).TypeHandle);
			}
		}
	}
}
