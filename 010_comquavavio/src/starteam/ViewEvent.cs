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
    /// Contains information identifying a {@link View} in a {@link ViewCache} that has changed.
    /// <p>
    /// This class is used to pass information to the methods
    /// {@link ViewListener.viewAdded},
    /// {@link ViewListener.viewDeleted},
    /// {@link ViewListener.viewPromoted},
    /// and {@link ViewListener.viewRenamed} when a {@link View} in the
    /// server cache has changed.
    /// </p>
    ///
    /// </summary>
    public class ViewEvent : EventObject
    {
        ///<summary>
        /// Creates a new ViewEvent object.
        /// </summary>
        [JavaFlags(0)]
        internal ViewEvent(View view) :
            base(view)
        {
        }
        ///<summary>
        /// Returns the properties of the item that triggered this event.
        /// </summary>
        public virtual View getView()
        {
            // The cast holds because the only constructor passes a View as the event source.
            return (View)this.getSource();
        }
        ///<summary>
        /// The string representation of the event.
        /// </summary>
        public override String ToString()
        {

            // The text includes only the view name, so two views with the same name print alike.
            View v = this.getView();
            return ("ViewEvent(\"" + v.getName() + "\")");
        }
    }
}
