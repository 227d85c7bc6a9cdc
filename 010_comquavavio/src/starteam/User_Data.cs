/*
 * Holds a cached user's ID, name and deleted flag, all set once by the constructor. It supports
 * equality checks and a multi-line text dump.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.util;
using java.net;
using java.io;
using javax.crypto;
using javax.crypto.spec;
namespace com.quavavio.starteam
{
    [JavaFlags(32)]
    public partial class User_Data : Cacheable
    {
        [JavaFlags(0)]
        internal User_Data(int id, String name, bool deleted)
        {
            this.m_ID = id;
            this.m_name = name;
            this.m_deleted = deleted;
        }
        [JavaFlags(0)]
        internal override int getID()
        {
            return this.m_ID;
        }
        [JavaFlags(0)]
        internal virtual String getName()
        {
            return this.m_name;
        }
        [JavaFlags(0)]
        internal virtual bool isDeleted()
        {
            return this.m_deleted;
        }
        public override String ToString()
        {

            // Each line ends with the platform line separator, and 150 is only the starting
            // capacity of the buffer.
            String lineSep = java.lang.System.getProperty("line.separator");
            java.lang.StringBuffer buff = new java.lang.StringBuffer(150);
            buff.append(base.ToString() + lineSep);
            buff.append(" Name: " + getName() + lineSep);
            buff.append(" ID: " + getID() + lineSep);
            buff.append(" Deleted: " + (isDeleted() ? "true" : "false") + lineSep);
            return buff.ToString();
        }
        public override bool isEqualTo(Cacheable @object)
        {

            // Two objects are equal only when the other is a User_Data with the same ID, name and
            // deleted flag; null or any other Cacheable gives false. For example, two entries with
            // ID 5 and name "x" differ if only one of them is deleted.
            if (@object != null && @object is User_Data)
            {
                User_Data other = (User_Data)@object;
                return (((getID() == other.getID()) && (StringImpl.equals(getName(), other.getName()))) &&
                    (isDeleted() == other.isDeleted()));
            }
            return false;
        }
    }
}
