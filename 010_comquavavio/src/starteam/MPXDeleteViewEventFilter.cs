/*
 * Sits in front of another dispatcher and hands every MPX event on to it. For object events whose
 * class ID maps to the view type and whose verb is Delete, it first sends a folder hierarchy event
 * for the deleted view's root folder, marked as a delete-view event, and only then the view event
 * itself. Type and property names are read once from the cache manager in the constructor.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
    /// <summary>
    /// Filters MPX events before passing them on to the previous dispatcher.
    /// 
    /// 
    /// When a view is deleted, a folder hierarchy event for the root folder of the deleted view
    /// is dispatched, marked as a delete view event, ahead of the view event itself.
    ///
    /// </summary>
    internal class MPXDeleteViewEventFilter : MPXEventDispatcher
    {
        private MPXEventDispatcher m_prev;
        private Server_CacheManager m_mgr;

        [JavaFlags(18)]
        private string TYPENAME_VIEW;

        [JavaFlags(18)]
        private string PROPNAME_ROOTFOLDER;

        public MPXDeleteViewEventFilter(Server_CacheManager mgr, MPXEventDispatcher dispatcher)
        {
            InitInstanceFields();
            m_prev = dispatcher;
            m_mgr = mgr;
            // The view type name and the root-member property name are copied out here, so each
            // later event is checked against these stored strings.
            TypeNames typeNames = mgr.getTypeNames();
            PropertyNames propertyNames = mgr.getPropertyNames();
            TYPENAME_VIEW = typeNames.VIEW;
            PROPNAME_ROOTFOLDER = propertyNames.VIEW_ROOT_MEMBER_ID;
        }

        public virtual void dispatchMPXEvent(MPXEvent @event)
        {
            if (@event is MPXObjectEvent)
            {
                MPXObjectEvent objectEvent = (MPXObjectEvent) @event;
                // The class ID is turned into a type name through the cache manager, so a class ID
                // the manager cannot map simply falls through to plain forwarding.
                String typeName = m_mgr.toTypeName(objectEvent.getClassID());
                if (TYPENAME_VIEW.Equals(typeName))
                {
                    handleMPXViewEvent(objectEvent);
                }
                else
                {
                    m_prev.dispatchMPXEvent(@event);
                }
            }
            else
            {
                m_prev.dispatchMPXEvent(@event);
            }

        }

        private void handleMPXViewEvent(MPXObjectEvent @event)
        {
            String verb = @event.getEventVerb();
            // The match is exact and case-sensitive; New, Modify and any other verb skip the extra
            // event and are only forwarded.
            if (verb.Equals("Delete"))
            {
                // The root folder ID is read from the event's view root member property and cast
                // to a boxed java.lang.Integer before unboxing.
                int rootFolderID = ((java.lang.Integer) @event.getValue(PROPNAME_ROOTFOLDER)).intValue();
                MPXFolderHierarchyEvent hierarchyEvent = new MPXFolderHierarchyEvent(rootFolderID);
                hierarchyEvent.setIsDeleteViewEvent();
                m_prev.dispatchMPXEvent(hierarchyEvent);
            }
            // The view event is always forwarded after any hierarchy event, so receivers see the
            // folder deletion first.
            m_prev.dispatchMPXEvent(@event);
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
        private void InitInstanceFields()
        {
            m_prev = null;
            m_mgr = null;
        }
    }}
