/*
 * Keeps a cache of label data, updates it from server object events and passes each event on to
 * registered marshalers through their own event queues. handleMPXLabelEvent builds a Label_Data
 * from the event, stores it according to the event verb, then posts one LabelEventRunnable to each
 * queue of the parent cache manager. When a runnable runs, it hands the event to the marshalers
 * bound to that same queue object. fetchAll loads the full label list for a Label_Repository's
 * view, and newCacheRef wraps the cached data in a Label for that view.
 */
using System.Runtime.CompilerServices;

namespace com.quavavio.starteam
{
    public class Label_Cache : SimpleGlobalCache, MPXLabelEvent_Source
    {
        /// <summary>
        /// Bit masks for the flags property: bit 0, bit 28 and bit 29. For example, flags 268435457
        /// gives a revision label and a build label that is not locked.
        /// </summary>
        private readonly int LABEL_REVISION = 1;
        private readonly int LABEL_WORKFLOW = 268435456;
        private readonly int LABEL_LOCKED = 536870912;
        /// <summary>
        /// Property names are looked up once from the manager and then used as keys into each
        /// event's values.
        /// </summary>
        private string m_PROJECT_ID;
        private string m_VIEW_ID;
        private string m_NAME;
        private string m_DESCRIPTION;
        private string m_MEMBER_ID;
        private string m_LABEL_TIME;
        private string m_FLAGS;
        private string m_DELETED_USER_ID;
        /// <summary>
        /// Every read or change of this list locks on the vector itself. addElement does not check
        /// for duplicates, so a marshaler added twice is called twice.
        /// </summary>
        internal java.util.Vector m_MPXLabelEventMarshalers = new java.util.Vector();

        internal Label_Cache(Server_CacheManager mgr, int nInitialize) : base(mgr, nInitialize)
        {
            m_PROJECT_ID = mgr.getPropertyNames().LABEL_PROJECT_ID;
            m_VIEW_ID = mgr.getPropertyNames().LABEL_VIEW_ID;
            m_NAME = mgr.getPropertyNames().LABEL_NAME;
            m_DESCRIPTION = mgr.getPropertyNames().LABEL_DESCRIPTION;
            m_MEMBER_ID = mgr.getPropertyNames().LABEL_MEMBER_ID;
            m_LABEL_TIME = mgr.getPropertyNames().LABEL_LABEL_TIME;
            m_FLAGS = mgr.getPropertyNames().LABEL_FLAGS;
            m_DELETED_USER_ID = mgr.getPropertyNames().DELETED_USER_ID;
        }

        /// <summary>
        /// The flags and deleted-user values are unboxed directly, so the event must carry both. A
        /// label counts as deleted when its deleted-user ID is not -1 or the verb is Delete. The
        /// revision time copies the label time. Clearing the modified mask makes the new record
        /// start out unmodified.
        /// </summary>
        private Label_Data getLabelData(MPXObjectEvent @event)
        {
            Label_Data data = new Label_Data();
            data.setID(@event.getObjectID());
            data.setName((string)@event.getValue(m_NAME));
            data.setDescription((string)@event.getValue(m_DESCRIPTION));
            com.quavavio.util.OLEDate time = (com.quavavio.util.OLEDate)@event.getValue(m_LABEL_TIME);
            data.setTime(time);
            data.setRevisionTime(time);
            int flags = ((java.lang.Integer)@event.getValue(m_FLAGS)).intValue();
            data.setBuildLabel((flags & LABEL_WORKFLOW) != 0);
            data.setRevisionLabel((flags & LABEL_REVISION) != 0);
            data.setLocked((flags & LABEL_LOCKED) != 0);
            bool deleted = ((java.lang.Integer)@event.getValue(m_DELETED_USER_ID)).intValue() != -1;
            string verb = @event.getEventVerb();
            if ("Delete".Equals(verb))
            {
                deleted = true;
            }
            data.setDeleted(deleted);
            data.clearModifiedMask();
            return data;
        }

        /// <summary>
        /// Synchronized on the cache, so events are applied one at a time. The data is built before
        /// the verb is checked, and every verb, known or not, is posted to all queues.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual void handleMPXLabelEvent(MPXObjectEvent @event)
        {
            string verb = @event.getEventVerb();
            Label_Data data = getLabelData(@event);
            if ("New".Equals(verb))
            {
                OnLabelAdded(@event, data);
            }
            else if ("Modify".Equals(verb))
            {
                OnLabelChanged(@event, data);
            }
            else if ("Delete".Equals(verb))
            {
                OnLabelDeleted(@event, data);
            }
            else
            {
                // An unrecognised verb names no single entry to update, so all cached data is
                // marked stale instead.
                setAllDirty();
            }
            foreach (MPXEventQueue queue in getEventQueues())
            {
                queue.postEvent(new LabelEventRunnable(this, queue, @event, data));
            }
        }

        private void OnLabelAdded(MPXObjectEvent @event, Label_Data data)
        {
            @set(data);
        }

        /// <summary>
        /// An event for a label that is not cached changes nothing here.
        /// </summary>
        private void OnLabelChanged(MPXObjectEvent @event, Label_Data newData)
        {
            Label_Data cached = (Label_Data)getCached(@event.getObjectID());
            if (cached != null)
            {
                @set(newData);
            }
        }

        /// <summary>
        /// A deletion stores the record with its deleted flag set and does not remove the entry.
        /// </summary>
        private void OnLabelDeleted(MPXObjectEvent @event, Label_Data newData)
        {
            Label_Data cached = (Label_Data)getCached(@event.getObjectID());
            if (cached != null)
            {
                @set(newData);
            }
        }

        private MPXEventQueue[] getEventQueues()
        {
            return ((Server_CacheManager)getParent()).getEventQueues();
        }

        /// <summary>
        /// Marshalers are matched to Q by reference, so each one receives the event only when its
        /// own queue runs its runnable. Handlers run while the list is locked, so add and remove
        /// calls made from other threads wait until dispatch ends.
        /// </summary>
        private void invokeMPXLabelEventMarshalers(MPXEventQueue Q, MPXObjectEvent @event, Label_Data data)
        {
            lock (m_MPXLabelEventMarshalers)
            {
                java.util.Enumeration marshalers = m_MPXLabelEventMarshalers.elements();
                while (marshalers.hasMoreElements())
                {
                    MPXLabelEvent_Marshaler marshaler = (MPXLabelEvent_Marshaler)marshalers.nextElement();
                    if ((object)marshaler.getEventQueue() == (object)Q)
                    {
                        marshaler.handleMPXLabelEvent(@event, data);
                    }
                }
            }
        }

        public virtual void addMPXLabelEventMarshaler(MPXLabelEvent_Marshaler m)
        {
            lock (m_MPXLabelEventMarshalers)
            {
                m_MPXLabelEventMarshalers.addElement(m);
            }
        }

        public virtual void removeMPXLabelEventMarshaler(MPXLabelEvent_Marshaler m)
        {
            lock (m_MPXLabelEventMarshalers)
            {
                m_MPXLabelEventMarshalers.removeElement(m);
            }
        }

        /// <summary>
        /// A null repository and a repository that is not a label repository are both reported
        /// through Assert.internalError. In the second case the method then returns null.
        /// </summary>
        protected internal override Cacheable[] fetchAll(object repository)
        {
            if (repository == null)
            {
                com.quavavio.util.Assert.internalError("Label_Cache.fetchAll(), repository=null");
            }
            if (repository is Label_Repository)
            {
                Label_Repository labelRepository = (Label_Repository)repository;
                return new LabelMethods(labelRepository.getView()).getLabelsOldData(-1, true, true, labelRepository.includeDeleted());
            }
            com.quavavio.util.Assert.internalError("Label_Cache.fetchAll(), repository.getClass().getName()=" + com.ms.vjsharp.lang.ObjectImpl.getClass(repository).getName());
            return null;
        }

        /// <summary>
        /// The cast throws for any repository that is not a Label_Repository.
        /// </summary>
        protected internal override CacheRef newCacheRef(object repository, Cacheable obj)
        {
            Label_Repository labelRepository = (Label_Repository)repository;
            return new Label(labelRepository.getView(), (Label_Data)obj);
        }

        /// <summary>
        /// Captures the event, its data and the target queue so that dispatch can happen later,
        /// when that queue runs it.
        /// </summary>
        internal class LabelEventRunnable : java.lang.Runnable
        {
            private Label_Cache m_cache;
            internal readonly MPXEventQueue m_queue;
            internal readonly MPXObjectEvent m_event;
            internal readonly Label_Data m_data;

            public LabelEventRunnable(Label_Cache cache, MPXEventQueue queue, MPXObjectEvent @event, Label_Data data)
            {
                m_cache = cache;
                m_queue = queue;
                m_event = @event;
                m_data = data;
            }

            public virtual void run()
            {
                m_cache.invokeMPXLabelEventMarshalers(m_queue, m_event, m_data);
            }
        }
    }
}
