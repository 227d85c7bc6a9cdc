/*
 * Keeps a type's properties for sort and group choices in two sorted lists, one with all
 * properties and one without the advanced ones, and returns one or the other depending on the
 * showAdvanced flag. SortOpts carries two flags, for text and for case-sensitive sorting.
 */
namespace com.elrevia.starteam.gui.model
{
    using System;
    using System.Collections;
    using com.quavavio.util;
    using com.quavavio.starteam;
    using Type = com.quavavio.starteam.Type;
    
    /// <summary> The SortBy model.
    /// </summary>
    public class SortAndGroupModel
    {
        public SortAndGroupModel()
        {
            m_advanced = false;
            m_type = null;
            m_allProps = new System.Collections.ArrayList();
            m_notAdvancedProps = new System.Collections.ArrayList();
        }

        public virtual void  initFromType(Type type)
        {
            m_type = type;
            initFromProperties(type.getProperties());
        }

        /// <summary>
        /// Both lists are rebuilt rather than appended to; props are ordered by PropertySortCompare
        /// before being split, so each list keeps that order.
        /// </summary>
        public virtual void  initFromProperties(Property[] props)
        {
            m_allProps = new System.Collections.ArrayList();
            m_notAdvancedProps = new System.Collections.ArrayList();
            SortCompare sc = new PropertySortCompare();
            QuickSort.sortArray(props, sc);
            for (int i = 0; i < props.Length; i++)
            {
                Property p = props[i];
                m_allProps.Add(p);
                if (!p.isAdvanced())
                    m_notAdvancedProps.Add(p);
            }
        }

        public virtual Property[] getProperties()
        {
            System.Collections.ArrayList v;
            // Returns a new array copy of the chosen list, so changing the array leaves the
            // model's lists untouched; the flag is read at call time.
            if (m_advanced)
                v = m_allProps;
            else
                v = m_notAdvancedProps;
            int size = v.Count;
            Property[] ret = new Property[size];
            v.CopyTo(ret);
            
            return ret;
        }

        public virtual Property getPropertyForID(int id)
        {
            // m_type is set only by initFromType, so on a new model filled only through
            // initFromProperties this returns null.
            if (m_type != null)
                return m_type.propertyForPID(id);
            return null;
        }

        public virtual void  showAdvanced(bool adv)
        {
            m_advanced = adv;
        }

        private System.Collections.ArrayList m_allProps;
        private System.Collections.ArrayList m_notAdvancedProps;
        private bool m_advanced;
        private Type m_type;
    }

    public class SortOpts
    {
        private bool isText;
        private bool isCase;
        
        public SortOpts(bool text, bool cased)
        {
            isText = text;
            isCase = cased;
        }

        public virtual bool getIsText()
        {
            return isText;
        }

        public virtual bool getIsCase()
        {
            return isCase;
        }

        public virtual void  setText(bool text)
        {
            isText = text;
        }

        public virtual void  setCase(bool ca)
        {
            isCase = ca;
        }
    }
}
