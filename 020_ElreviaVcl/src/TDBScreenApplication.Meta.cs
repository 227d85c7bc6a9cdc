using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	internal partial class TDBScreenApplication
	{
		/// <summary>The class reference of TDBScreenApplication.</summary>
		[CLSCompliant(false)]
		public class Meta : __na21253d601aa31a4612b438b
		{
			public Meta()
			{
				// Records TDBScreenApplication as the type this class reference stands for.
				FInstanceTypeHandle = typeof(TDBScreenApplication).TypeHandle;
			}
		}
	}
}
