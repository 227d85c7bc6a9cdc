using System;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	/// <exclude> </exclude>
	class Project_Cmd_SetProperties : CmdMacroProjectSpecificCommand
	{
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		public static void  execute(Server s, Project p, View v)
		{
			Project_Cmd_SetProperties cmd = new Project_Cmd_SetProperties(s, p, v);
			// Runs the command immediately; push writes the project and pop reads nothing back.
			cmd.execute();
		}
		
		public Project_Cmd_SetProperties(Server s, Project project, View v):base(s, v)
		{
			this.m_project = project;
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'protected' to 'protected internal'. "ms3190"
		protected internal override bool isRetrySupported()
		{
			// Retries are allowed because push rewrites the same property values each time.
			return true;
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'protected' to 'protected internal'. "ms3190"
		protected internal override void  push(Command cmd)
		{
            System.Collections.ArrayList v = new System.Collections.ArrayList();
			Property[] properties = m_project.getType().getProperties();
			

			int i;
			for (i = 0; i < properties.Length; i++)
			{
				// Only properties the project actually holds a value for are sent; for example, if
				// 3 of 10 type properties have values, 3 are written.
				if (m_project.hasValue(properties[i].getName()))
					v.Add(properties[i]);
			}

			// Copies the list into a typed Property array as writeItem requires.
			Property[] Pv = new Property[v.Count];
			System.Array.Copy(v.ToArray(), 0, Pv, 0, v.Count);

			TypedResource_Marshaler m = new TypedResource_Marshaler();
			m.writeItem(cmd, m_project, Pv);
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'protected' to 'protected internal'. "ms3190"
		protected internal override void  pop(Command cmd)
		{
		}
		
		//UPGRADE_NOTE: The access level of the following method was changed from 'default(package)' to 'internal'. "ms3190"
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		private Project m_project;
	}
}
