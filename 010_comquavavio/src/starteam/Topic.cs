using System;
using com.ms.vjsharp.cor;
namespace com.quavavio.starteam
{
	
	/// <summary> A class of topic items.
	/// </summary>
	/// <version>  StarTeam 4.0
	/// </version>
	/// <since> StarTeam 4.0
	/// </since>
	
	/// <seealso cref="com.quavavio.starteam.ItemFactory.createTopic">
	/// </seealso>
	//##ModelId=3DCE16400179
	public class Topic : Item
	{
		/// <summary> Topic item constructor.
		/// </summary>
		/// <param name="server">the Server object that owns this item
		/// </param>
		/// <param name="view">the View object that this item will reside in after checkin
		/// </param>
		/// <seealso cref="com.quavavio.starteam.Folder.createTopic">
		/// </seealso>
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE16400196
		internal Topic(Server server, View view):base(server.getTypeNames().TOPIC, server, view)
		{
		}
		/// <summary> Topic item constructor.
		/// </summary>
		/// <param name="server">the Server object that owns this item
		/// </param>
		/// <param name="view">the View object that owns this item
		/// </param>
		/// <param name="id">the unique server-supplied identification code for this topic
		/// </param>
		/// <seealso cref="com.quavavio.starteam.Folder.createTopic">
		/// </seealso>
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE16400198
		internal Topic(Server server, View view, int id):base(server.getTypeNames().TOPIC, server, view, id)
		{
		}
		/// <summary> Topic item constructor.
		/// </summary>
		/// <param name="parentFolder">the Folder object that will contain this Topic after being
		/// checked in (sent to the server).
		/// </param>
		/// <remarks>
		/// Newly created Topics are assigned default properties. Typically one would modify
		/// the properties on the newly created task and perform an update on the task to
		/// check it in. 
		/// </remarks>
		/// <seealso cref="com.quavavio.starteam.Folder.createTopic">
		/// </seealso>
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400180
		public Topic(Folder parentFolder):base(parentFolder.getTypeNames().TOPIC, parentFolder.getServer(), parentFolder.getView())
		{
			// The new topic is recorded against its folder, and it only appears there after
			// check-in.
			setParentFolder(parentFolder);
			// A parent of -1 marks a root topic. getTopicType relies on this value, and the child
			// constructor overwrites it afterwards.
			setParentTopic(- 1);
		}
		/// <summary> Topic item constructor.
		/// </summary>
		/// <param name="parentTopic">the Topic object that will be the parent for this item being
		/// created.
		/// </param>
		/// <remarks>
		/// Newly created Topics are assigned default properties. Typically one would modify
		/// the properties on the newly created task and perform an update on the task to
		/// check it in.
		/// </remarks>
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400181
		public Topic(Topic parentTopic):this(parentTopic.getParentFolder())
		{
			// The parent's object id is copied at construction time. The child also takes the
			// parent's folder from the chained constructor.
			setParentTopic(parentTopic.getObjectID());
		}
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE16400197
		internal virtual void  setParentTopic(int parentID)
		{
			put(getPropertyNames().TOPIC_PARENT, new java.lang.Integer(parentID));
		}
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400182
		public virtual int getParentTopic()
		{
			return getInt(getPropertyNames().TOPIC_PARENT);
		}

		/// <summary>
		/// Gets the title property.
		/// </summary>
		/// <remarks>
		/// For recently constructed objects that have not yet been checked in
		/// this method will return null. This semantic differs from getCachedValue
		/// which will return empty string.
		/// </remarks>
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400192
		public virtual System.String getTitle()
		{
			// This reads getCachedValue, so the remark above about a null result on unsaved topics
			// depends on what that method returns.
			return (System.String) getCachedValue(getPropertyNames().TOPIC_TITLE);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400193
		public virtual void  setTitle(System.String title)
		{
			put(getPropertyNames().TOPIC_TITLE, title);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400194
		public virtual System.String getText()
		{
			return (System.String) getCachedValue(getPropertyNames().TOPIC_DESCRIPTION);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400195
		public virtual void  setText(System.String text)
		{
			put(getPropertyNames().TOPIC_DESCRIPTION, text);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001A2
		public virtual int getNumber()
		{
			return getInt(getPropertyNames().TOPIC_NUMBER);
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001A4
		public virtual int getChildrenCount()
		{
			verifyNotDisembodied();
			//
			// If dataManager.getRevisionLevel() >= 74 then topic childrenCount does not work.
			//
			if (getServer().getRevisionLevel() >= 74)
			{
				// A topic that was never checked in has id -1 and so cannot have children; it
				// returns 0 without scanning the folder.
				int myID = getObjectID();
				
				if (myID == - 1)
				{
					return 0;
				}
				
				int childCount = 0;
				
				//
				// Walk the view to determine childrenCount.
				//
				Folder parentFolder = getParentFolder();
				System.String typeTopic = getTypeNames().TOPIC;

                foreach (Topic tempTopic in parentFolder.getItems(typeTopic))
                {
                    int parentID = tempTopic.getParentTopic();
                    if (parentID == myID)
                    {
						childCount++;
					}
				}
				return childCount;
			}
			else
			{
				return getInt(getPropertyNames().TOPIC_CHILDREN_COUNT);
			}
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001B1
		public virtual int getPriority()
		{
			return getInt(getPropertyNames().TOPIC_PRIORITY);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001B2
		public virtual void  setPriority(int Priority)
		{
			put(getPropertyNames().TOPIC_PRIORITY, new java.lang.Integer(Priority));
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001B4
		public virtual int[] getPossiblePriority()
		{
			return getPossibleValues(getPropertyNames().TOPIC_PRIORITY);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001C0
		public virtual System.String getPriorityDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TOPIC_PRIORITY, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001C3
		public virtual int getStatus()
		{
			return getInt(getPropertyNames().TOPIC_STATUS);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001C4
		public virtual void  setStatus(int Status)
		{
			put(getPropertyNames().TOPIC_STATUS, new java.lang.Integer(Status));
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001D0
		public virtual int[] getPossibleStatus()
		{
			return getPossibleValues(getPropertyNames().TOPIC_STATUS);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001D1
		public virtual System.String getStatusDisplayName(int value)
		{
			return getEnumDisplayName(getPropertyNames().TOPIC_STATUS, value);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001E0
		public virtual int getRecipientCount()
		{
			return getInt(getPropertyNames().RECIPIENT_COUNT);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001E2
		public virtual int[] getRecipients()
		{
			return getIntArray(getPropertyNames().RECIPIENT_COUNT, getPropertyNames().RECIPIENT_IDS);
		}
		
		//--------------------------------------------------------------------------
		//##ModelId=3DCE164001E3
		public virtual void  addRecipient(int userID)
		{
			addToIntArray(getPropertyNames().RECIPIENT_COUNT, getPropertyNames().RECIPIENT_IDS, userID);
		}
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400203
		public virtual void  removeRecipient(int userID)
		{
			removeFromIntArray(getPropertyNames().RECIPIENT_COUNT, getPropertyNames().RECIPIENT_IDS, userID);
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(0)] //##ModelId=3DCE16400211
		internal virtual int getTopicType()
		{
			// Returns 0 for a root topic and 1 for a reply, based only on the -1 parent marker.
			return (getParentTopic() == - 1)?0:1;
		}

		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400220
		public virtual int getAmIRecipient()
		{
			// From revision 72 on, the answer is worked out from the recipient list. Below that
			// revision the stored AM_I_RECIPIENT value is used.
			if (getServer().getRevisionLevel() >= 72)
			{
				int[] rec = getRecipients();
				// A topic with an empty recipient list is treated as addressed to everyone, so
				// every user counts as a recipient.
				if (rec.Length == 0)
				{
					return getServer().getPropertyEnums().AM_I_RECIPIENT_YES;
				}
				int userID = getServer().getSession().getUserID();
				for (int i = 0; i < rec.Length; i++)
				{
					if (rec[i] == userID)
					{
						return getServer().getPropertyEnums().AM_I_RECIPIENT_YES;
					}
				}
				return getServer().getPropertyEnums().AM_I_RECIPIENT_NO;
			}
			else
			{
				return getInt(getPropertyNames().AM_I_RECIPIENT);
			}
		}
		
		// Overridding Item.getReadStatus()
		//---------------------------------------------------------------------
		//##ModelId=3DCE16400221
		public override int getReadStatus()
		{
			return base.getReadStatus();
		}
		
		/// <summary> Method to modify readstatus.
		/// </summary>
		/// <param name="bSetAsRead">true or false. true implies the item is to be marked as "Read" by the "Session.UserID" user.
		/// /// Similarly false implies the item is to be marked as "NotRead" by the "Session.UserID" user.
		/// </param>
		//--------------------------------------------------------------------------
		//##ModelId=3DCE16400222
		public override void  modifyReadStatusForUser(bool bSetAsRead)
		{
			base.modifyReadStatusForUser(bSetAsRead);
		}
		
		// Overridding Item.getPossibleReadStatus()
		//-----------------------------------------------------------------------------
		//##ModelId=3DCE16400230
		public override int[] getPossibleReadStatus()
		{
			return base.getPossibleReadStatus();
		}
		
		// Overridding Item.getReadStatusDisplayName()
		//-----------------------------------------------------------------------------
		//##ModelId=3DCE16400231
		public override System.String getReadStatusDisplayName(int value)
		{
			return base.getReadStatusDisplayName(value);
		}
	}
}
