/*
 * Hosts a TaskDependenciesControl for a task, rebinding it to a new task only on non-initial
 * loads, and always reports that nothing needs saving.
 */
namespace com.elrevia.starteam.gui
{
	using System.Windows.Forms;

	using com.quavavio.starteam;

	public class CustomTaskDependenciesControl : CustomControl
	{
		public CustomTaskDependenciesControl(Item item)
		{
			setControl(new TaskDependenciesControl((Task)item));
		}


		public override void setControlValue(  Item it,
		  bool init)
		{
		  if (!init)
			{

					((TaskDependenciesControl)getControl()).setNewItem((Task) it);

			}
		}

	  public override bool doUpdateOfValue(  Item it,
			bool doChange)
		{

		  return false;
		}
	}
}
