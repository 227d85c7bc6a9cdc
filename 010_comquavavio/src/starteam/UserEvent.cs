using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.util;
using java.util;
using java.net;
using java.io;
using javax.crypto;
using javax.crypto.spec;
namespace com.quavavio.starteam
{
    ///<summary>
    /// Contains information identifying a {@link User} in a {@link UserCache} that has changed.
    /// <p>
    /// This class is used to pass information to the method
    /// {@link UserListener.userDeleted} when a {@link User} in the server cache has changed.
    /// </p>
    ///
    /// </summary>
    public class UserEvent : EventObject
    {
        ///<summary>
        /// Creates a new UserEvent object.
        /// </summary>
        [JavaFlags(0)]
        internal UserEvent(User user) :
            base(user)
        {
        }
        ///<summary>
        /// Returns the properties of the item that triggered this event.
        /// </summary>
        public virtual User getUser()
        {
            // The cast holds because the only constructor passes a User as the event source.
            return (User)this.getSource();
        }
        ///<summary>
        /// The string representation of the event.
        /// </summary>
        public override String ToString()
        {

            // A source with a null name prints as null inside the quotes; the event itself never
            // rejects it.
            User user = this.getUser();
            return ("UserEvent(\"" + user.getName() + "\")");
        }
    }
}
