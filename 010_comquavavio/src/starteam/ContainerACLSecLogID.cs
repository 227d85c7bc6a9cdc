/*
 * An immutable set of container, class and object IDs. It is built only inside the assembly, has
 * -1 defaults from InitBlock, and has a labelled string form.
 */
namespace com.quavavio.starteam
{
	using System;
	using System.ComponentModel;

	public class ContainerACLSecLogID
	{
		private ContainerACLSecLogID()
		{
			InitBlock();
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			{
				m_containerID = - 1;
				m_classID = - 1;
				m_objectID = - 1;
			}
		}

		internal ContainerACLSecLogID(int containerID, int classID, int objectID)
		{
			InitBlock();
			{
				m_containerID = containerID;
				m_classID = classID;
				m_objectID = objectID;
			}
		}

		public virtual int getContainerID()
		{
			return m_containerID;
		}

		public virtual int getClassID()
		{
			return m_classID;
		}

		public virtual int getObjectID()
		{
			return m_objectID;
		}

		public override System.String ToString()
		{
			// Example: IDs 3, 7 and 42 give "containerID: 3, classID: 7, objectID: 42".
			return new java.lang.StringBuffer().append("containerID: ").append(m_containerID).append(", classID: ").append(m_classID).append(", objectID: ").append(m_objectID).ToString();
		}

		private int m_containerID;
		private int m_classID;
		private int m_objectID;
	}
}
