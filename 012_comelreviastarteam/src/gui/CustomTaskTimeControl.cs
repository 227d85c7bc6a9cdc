/*
 * Wraps a TaskTimeControl for one task, telling it whether the task's origin equals the server's
 * TASK_ORIGIN_MSPROJECT value, and hands change checks and workflow listeners on to it.
 */
namespace com.elrevia.starteam.gui
{
	using System.Windows.Forms;

	using com.quavavio.starteam;

	public class CustomTaskTimeControl : CustomControl
	{
	  private Task m_task;

	  public CustomTaskTimeControl( Item item )
		{
		  m_task = null;
		  m_task = ( Task ) item;
		  bool isMSProject = m_task.getOrigin() == m_task.getServer().getPropertyEnums().TASK_ORIGIN_MSPROJECT ? true : false;
		  setControl( new TaskTimeControl(m_task, isMSProject) );
		}


	  public override void setControlValue(  Item it,
			bool init )
		{
		  // The initial load does nothing because the constructor already bound the task; later
		  // loads rebind it and recompute the origin flag.
		  if( !init )
			{
			  m_task = ( Task ) it;
			  bool isMSProject = m_task.getOrigin() == m_task.getServer().getPropertyEnums().TASK_ORIGIN_MSPROJECT ? true : false;
			  ((TaskTimeControl )getControl()).setNewItem(m_task, isMSProject);
			}
		}


	  public override bool doUpdateOfValue(  Item it,
		bool doChange )
		{

		  return ((TaskTimeControl) getControl()).updateTaskTime(doChange);
		}

	  public override void addWorkflowListener(model.ItemModelListener action)
		{
		  // The listener is registered with the base class and also with the inner control.
		  base.addWorkflowListener(action);
		  ((TaskTimeControl) getControl()).addWorkflowListener(action);
		}
	}
}
