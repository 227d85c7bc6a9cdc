using System;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Class that represents a single requirement item.
	/// </summary>
	/// <seealso cref="Item"/>
	/// <seealso cref="ItemType"/>
	class Requirement : Item

	{
		internal Requirement(String typeName, Server server, View view) : base(typeName, server, view)
		{
		}

		/// <summary>
		/// Returns the person or persons responsible for the item,
		/// as a dynamic data member of this object.
		/// </summary>
		/// <returns>Array of person or persons response for the item.</returns>
		public virtual int[] getResponsible()
		{
			return this.getIntArray("ResponsibleCount", "ResponsibleIDs");
		}

		/// <summary>
		/// Returns 1 if the current user is one of the persons marked responsible, and 
		/// 0 if the current user is not one of the persons marked responsible.
		/// </summary>
		/// <returns>1 if the current user is one of the persons marked responsible or
		/// 0 if the current user is not one of the persons marked responsible.</returns>
		/// <seealso cref="getResponsible"/>
		public virtual int getAmIResponsible()
		{
			// Servers at revision 72 or later have the answer worked out here from the responsible
			// IDs; older ones give it as a stored property.
			if (getServer().getRevisionLevel() >= 72)
			{
				int[] rPersons = getResponsible();
				int mmyID = getServer().getSession().getUserID();
				for (int iP = 0; iP < rPersons.Length; iP++)
				{
					if (rPersons[iP] == mmyID)
						return 1;
				}
				return 0;
			}
			else
				return this.getInt("AmIResponsible");
		}

		/// <returns>Zero if this item has no parent requirement, otherwise one.</returns>
		/// <seealso cref="Item.getChildType"/>
		public virtual int getChildType()
		{
			// -1 in ParentRequirementID means no parent requirement.
			return (this.getInt("ParentRequirementID") == -1) ? 0 : 1;
		}

		/// <returns>Returns the number of requirements that have a parent
		/// consistent with this item's object ID.</returns>
		/// <seealso cref="Item.getChildrenCount"/>
		public virtual int getChildrenCount()
		{
			verifyNotDisembodied();

			// On revision 74 or later, children are counted by scanning every item of this type in
			// the parent folder. Only children in the same folder are counted, and the cost grows
			// with the folder's size.
			if (getServer().getRevisionLevel() >= 74)
			{

				int myObjID = getObjectID();
				int nCount = 0;
				foreach (Item item in this.getParentFolder().getItems(this.getType().getName()))
				{
					int childParentID = item.getInt("ParentRequirementID");
					if (childParentID == myObjID)
					{
						nCount++;
					}


				}

				return nCount;
			}
			else
				return this.getInt("ChildrenCount");

		}
	}
}
