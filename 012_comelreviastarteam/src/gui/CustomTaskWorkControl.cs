/*
 * Wraps a TaskWorkControl for one task and hides it when the task should not show work records,
 * rechecking visibility each time a new task is bound.
 */
namespace com.elrevia.starteam.gui
{
	using System.Windows.Forms;

	using com.quavavio.starteam;

	public class CustomTaskWorkControl : CustomControl
	{
	  private Task m_task;

	  public CustomTaskWorkControl( Item item )
		{
		  m_task = null;
		  setControl( new TaskWorkControl(( Task ) item) );
		  if (showWorkTab((Task)item) == false)
		getControl().Visible=false;
		}

	  public override void setControlValue(  Item it,
			bool init )
		{
		  if( !init )
			{

			  ((TaskWorkControl )getControl()).setNewItem((Task) it);
			  if (showWorkTab((Task)it)== true)
				getControl().Visible=true;
			  else
				getControl().Visible=false;


			}
		}


	  public override bool doUpdateOfValue(  Item it,
			bool doChange )
		{
		  return ((TaskWorkControl)getControl()).updateWorkRecords(doChange);
		}

	  /// <summary>
	  /// New tasks always show it; disembodied tasks only with at least one work record; other
	  /// tasks show it when they have work records or have no children, so 0 records and 2 children
	  /// gives false.
	  /// </summary>
	  private bool showWorkTab(Task task)
		{

		  if (task.isNew())
			return true;
		  else if (task.isDisembodied())
			{
			  return task.getWorkRecordCount() > 0 ? true : false;
			}
		  else
			{
			  if (task.getWorkRecordCount() > 0)
				return true;
			  else return task.getChildrenCount() > 0 ? false : true;
			}
		}

	  public override void addWorkflowListener(model.ItemModelListener action)
	{
	  base.addWorkflowListener(action);
	  ((TaskWorkControl) getControl()).addWorkflowListener(action);
	}
	}
}
