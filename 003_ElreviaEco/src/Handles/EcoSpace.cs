/*
 * Abstract base for object-space components. Subclasses supply service lookup, activation state,
 * type system and active-state subscriptions, while this class routes component service requests
 * to the space first and deactivates the space on disposal.
 */
using System;
using System.ComponentModel;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.UmlRt;

namespace Eco.Handles
{
	[ToolboxItem(false)]
	public abstract partial class EcoSpace : Component, IEcoServiceProvider
	{
		/// <summary>
		/// Captured once, in local time, when the instance is constructed.
		/// </summary>
		private readonly System.DateTime m_CreateTime = System.DateTime.Now;
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.DateTime CreateTime
		{
			get
			{
				return this.m_CreateTime;
			}
		}

		public abstract object GetEcoService(System.Type serviceType);

		/// <summary>
		/// Space services win over site services; the site is asked only when GetEcoService returns
		/// null.
		/// </summary>
		protected override object GetService(System.Type serviceType)
		{
			object EcoService = this.GetEcoService(serviceType);
			if (EcoService == null)
			{
				EcoService = base.GetService(serviceType);
			}
			return EcoService;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract bool Active
		{
			get;
			set;
		}

		public abstract IEcoTypeSystem TypeSystem { get; }

		public abstract void SubscribeToActive(Eco.Subscription.ISubscriber subscriber);

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Deactivates on explicit disposal, so a subclass's deactivation rules, such as
				// refusing dirty objects, apply here too.
				this.Active = false;
			}
			base.Dispose(disposing);
		}
	}
}
