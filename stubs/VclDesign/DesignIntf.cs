// Stand-in for the VCL.NET design-time library (Elrevia.Vcl.Design: DesignIntf/DesignEditors), which exists only inside the IDE. Declarations only.
using System;

namespace Elrevia.Vcl.Design
{
	/// <summary>The form designer a design-time editor works with.</summary>
	public interface IDesigner
	{
		void Modified();
	}
}
