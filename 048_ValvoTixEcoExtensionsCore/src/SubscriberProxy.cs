using System;
using Eco.Subscription;

namespace ValvoTix.EcoExtensions.Core
{
    // Subscriber proxy. Acts as ISubscriber on the publishers end and forwards to the subscriber.
    internal class SubscriberProxy : SubscriberAdapterBase
    {
        private Subscriber Subscriber;

        public SubscriberProxy(Subscriber subscriber) : base(subscriber)
        {
            Subscriber = subscriber;
        }

        /// <summary>
        /// Notifications meant for any other subscriber object are ignored.
        /// </summary>
        protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
        {
            // Forward only while not cancelled and only if the actual subscriber is the wrapped subscriber.
            if (!(Subscriber == null || actualSubscriber != (object)Subscriber))
                Subscriber.ReceiveEvent(sender, e);
        }

        public void CancelSubscriptions()
        {
            // Clearing the reference first makes DoReceive drop any notification that arrives
            // while or after deactivating.
            Subscriber = null;
            this.Deactivate();
        }
    }
}
