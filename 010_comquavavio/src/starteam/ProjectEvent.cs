/*
 * Event whose source is a Project. getProject casts the source back, and ToString quotes the
 * project's name.
 */
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	public class ProjectEvent : java.util.EventObject
	{
		[JavaFlags(0)]
		internal ProjectEvent(Project project) : base(project)
		{
		}

		public virtual Project getProject()
		{
			return (Project) this.getSource();
		}

		public override string ToString()
		{
			Project project = this.getProject();
			return "ProjectEvent(\"" + project.getName() + "\")";
		}
	}
}
