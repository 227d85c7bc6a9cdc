using System;
using Eco.Subscription;

namespace ValvoTix.EcoExtensions.Core
{
    /// <summary>
    /// Hands publishers a proxy rather than itself, so all listening can be cut off at once.
    /// </summary>
    public class Subscriber
    {
        object _lock = new object();

        // Local event handler. Raised whenever an event is received through the subscriber proxy.
        private event EventHandler _receive;
        public event EventHandler Receive
        {
            add
            {
                // Adding and removing handlers share one lock so concurrent changes to the
                // delegate chain are not lost.
                lock (_lock)
                {
                    _receive += value;
                }
            }
            remove
            {
                lock (_lock)
                {
                    _receive -= value;
                }
            }
        }

        // Subscriber proxy. Handed out to publishers that this subscriber subscribes to.
        private SubscriberProxy SubscriberProxy = null;

        // Constructor.
        public Subscriber()
        {
        }

        // Receive event handler. Called via the subscriber proxy if this subscriber has subscribed to an event of another object.
        internal void ReceiveEvent(object sender, EventArgs e)
        {
            // Notify subscriber. Fires the _receive event.
            OnReceive(sender, e);
        }

        // Raises the local _receive event.
        protected virtual void OnReceive(object sender, EventArgs e)
        {
            // Raise local event.
            EventHandler receive = _receive;
            // Reading the delegate into a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null call.
            if (receive != null)
                receive(sender, e);
        }

        // Cancels subscriptions at the subscriber proxy and clears the reference to it. Should be called once this object gets destructed.
        public void CancelAllSubscriptions()
        {
            // Cancel subscriptions if a subscriber proxy exists.
            if (SubscriberProxy != null)
            {
                // Cancelling before the reference is cleared lets the old proxy stop forwarding
                // even if publishers still hold it.
                SubscriberProxy.CancelSubscriptions();
                // Dropping the proxy means a later AsISubscriber call builds a fresh, active
                // proxy, so the object can subscribe again after cancelling.
                SubscriberProxy = null;
            }
        }

        // Returns the subscriber proxy as a ISubscriber object.
        public ISubscriber AsISubscriber()
        {
            // Create subscriber proxy if not already created.
            if (SubscriberProxy == null)
                SubscriberProxy = new SubscriberProxy(this);
            
            // Return a reference to the subscriber proxy.
            return SubscriberProxy;
        }
    }
}
