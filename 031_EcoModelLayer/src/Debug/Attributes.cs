/*
 * Method-level marker attributes that sort test methods into groups, all derived from
 * AbstractAttribute, which carries one integer RAID. The base class explicitly forbids multiple
 * uses per method; the subclasses declare their own usage and rely on the default for
 * AllowMultiple.
 */
using System;

namespace Eco.ModelLayer.Debug
{
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class AbstractAttribute : System.Attribute
    {
        /// <summary>
        /// RAID reads -1 unless a value is given where the attribute is applied.
        /// </summary>
        private int m_raid = -1;

        public int RAID
        {
            get { return m_raid; }
            set { m_raid = value; }
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = true)]
    public class DelphiTestAttribute : AbstractAttribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = true)]
    public class CSharpTestAttribute : AbstractAttribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = true)]
    public class WorkingDelphiTestAttribute : AbstractAttribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = true)]
    public class WorkingCSharpTestAttribute : AbstractAttribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Method, Inherited = true)]
    public class IgnoreAttribute : AbstractAttribute
    {
    }
}
