using System;
using System.Collections;
using System.ComponentModel;
using Eco.Globalization;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.Subscription;
using Eco.UmlRt;

namespace Eco.Handles
{
	/// <summary>
	/// A handle at the root of a chain of handles: it is connected to an EcoSpace, which gives the
	/// type system and the services, and its static type is named by StaticValueTypeName. At design
	/// time, when no EcoSpace is connected, the type system comes from the EcoSpace type
	/// (EcoSpaceType or EcoSpaceTypeName).
	/// </summary>
	public abstract class RootHandle : ElementHandle
	{
		private static readonly Hashtable m_TypeServices = new Hashtable();

		private EcoSpace m_EcoSpace;
		private Type m_EcoSpaceType;
		private string m_EcoSpaceTypeName = "";
		private string m_StaticValueTypeName = "";
		private EcoSpaceActiveAdapter m_EcoSpaceActiveAdapter;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EcoSpace EcoSpace
		{
			get { return m_EcoSpace; }
			set
			{
				if (value == m_EcoSpace)
					return;
				if (m_EcoSpaceActiveAdapter != null)
					m_EcoSpaceActiveAdapter.Deactivate();
				m_EcoSpaceActiveAdapter = null;
				bool wasActive = Active;
				m_EcoSpace = value;
				if (value != null)
				{
					m_EcoSpaceActiveAdapter = new EcoSpaceActiveAdapter(this);
					value.SubscribeToActive(m_EcoSpaceActiveAdapter);
				}
				StaticContextChanged();
				if (wasActive != Active)
					ActiveChanged();
			}
		}

		/// <summary>The EcoSpace class whose model gives the type system when no EcoSpace is connected.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Type EcoSpaceType
		{
			get
			{
				if (m_EcoSpaceType == null && m_EcoSpaceTypeName.Length > 0)
					m_EcoSpaceType = FindType(m_EcoSpaceTypeName);
				return m_EcoSpaceType;
			}
			set
			{
				if (value != m_EcoSpaceType)
				{
					m_EcoSpaceType = value;
					m_EcoSpaceTypeName = value == null ? "" : value.FullName;
					StaticContextChanged();
				}
			}
		}

		[LocalizableCategory("sCategoryConnections"), LocalizableDescription("sPropertyEcoSpaceType"), DefaultValue("")]
		public string EcoSpaceTypeName
		{
			get { return m_EcoSpaceTypeName; }
			set
			{
				if (value == null)
					value = "";
				if (value != m_EcoSpaceTypeName)
				{
					m_EcoSpaceTypeName = value;
					m_EcoSpaceType = null;
					StaticContextChanged();
				}
			}
		}

		/// <summary>The name of the static type (a class or data type of the model); empty for none.</summary>
		[LocalizableCategory("sCategoryConnections"), LocalizableDescription("sPropertyStaticValueTypeName"), DefaultValue("")]
		public string StaticValueTypeName
		{
			get { return m_StaticValueTypeName; }
			set
			{
				if (value == null)
					value = "";
				if (value != m_StaticValueTypeName)
				{
					m_StaticValueTypeName = value;
					StaticContextChanged();
				}
			}
		}

		private static Type FindType(string typeName)
		{
			Type result = Type.GetType(typeName, false);
			if (result != null)
				return result;
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				result = assembly.GetType(typeName, false);
				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>The type system of an EcoSpace class, built once per class.</summary>
		private static ITypeSystemService TypeServiceFor(Type ecoSpaceType)
		{
			lock (m_TypeServices)
			{
				ITypeSystemService result = (ITypeSystemService)m_TypeServices[ecoSpaceType];
				if (result == null)
				{
					result = DefaultEcoSpace.MakeTypeService(ecoSpaceType);
					m_TypeServices[ecoSpaceType] = result;
				}
				return result;
			}
		}

		protected override IEcoTypeSystem GetTypeSystem()
		{
			if (m_EcoSpace != null)
				return m_EcoSpace.TypeSystem;
			Type ecoSpaceType = EcoSpaceType;
			if (ecoSpaceType != null && typeof(DefaultEcoSpace).IsAssignableFrom(ecoSpaceType))
			{
				ITypeSystemService typeService = TypeServiceFor(ecoSpaceType);
				if (typeService != null)
					return typeService.TypeSystem;
			}
			return null;
		}

		protected override IOclTypeService GetOclTypeService()
		{
			if (m_EcoSpace != null)
				return m_EcoSpace.GetEcoService(typeof(IOclTypeService)) as IOclTypeService;
			return null;
		}

		protected override IClassifier GetStaticUmlType()
		{
			if (m_StaticValueTypeName.Length == 0)
				return null;
			IEcoTypeSystem typeSystem = GetTypeSystem();
			if (typeSystem == null)
				return null;
			return typeSystem.GetClassifierByName(m_StaticValueTypeName);
		}

		protected override object GetEcoService(Type serviceType)
		{
			if (m_EcoSpace != null)
				return m_EcoSpace.GetEcoService(serviceType);
			return null;
		}

		/// <summary>Active while enabled and connected to an active EcoSpace.</summary>
		public override bool Active
		{
			get { return Enabled && m_EcoSpace != null && m_EcoSpace.Active; }
		}

		protected override void ActiveChanged()
		{
			ElementChanged();
			base.ActiveChanged();
		}

		protected override bool RefersToComponent(object component)
		{
			return base.RefersToComponent(component) || (component != null && component == m_EcoSpace);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_EcoSpaceActiveAdapter != null)
			{
				m_EcoSpaceActiveAdapter.Deactivate();
				m_EcoSpaceActiveAdapter = null;
			}
			base.Dispose(disposing);
		}

		private sealed class EcoSpaceActiveAdapter : SubscriberAdapterBase
		{
			public EcoSpaceActiveAdapter(object subscriber) : base(subscriber)
			{
			}

			protected override void DoReceive(object sender, EventArgs e, object actualSubscriber)
			{
				((RootHandle)actualSubscriber).ActiveChanged();
			}
		}
	}
}
