/*
 * Lets a detail form expose its control and tagged-value host, and receive a root object.
 */
using System.Windows.Forms;
using Eco.ModelLayer.Design;
using Eco.Windows.Forms;
using Eco.Ide;

namespace Eco.ModelEditor
{
	public interface IDetailForm
	{
		Control GetControl();
		Control GetTaggedValueHost();
		void SetRoot(Eco.ObjectRepresentation.IObject obj);
	}
}
