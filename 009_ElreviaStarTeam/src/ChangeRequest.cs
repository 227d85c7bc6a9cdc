/*
 * Presents a change request as an Item whose fields are forwarded one-to-one to a wrapped inner
 * change request. Each getter and setter calls the matching inner accessor inside a try block and
 * rethrows any Java Throwable as the exception Wrapper.Wrap builds, so callers only see exceptions
 * from Wrapper.Wrap. Coded fields such as status, priority and severity travel as plain ints. Date
 * fields are converted through OLEDateAdapter. The Possible* arrays and Get*DisplayName methods
 * are read-only queries on the inner object.
 */
using System;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;

namespace Elrevia.StarTeam
{
	public class ChangeRequest : Item,
		ISecurableObject,
		ISecurable
	{		
		public static implicit operator com.quavavio.starteam.ChangeRequest(ChangeRequest arg)
		{
			if (arg != null)
				return arg.m_impl;
			else
				return null;
		}
		
		/// <summary>
		/// Kept alongside the reference given to Item's constructor so the change-request accessors
		/// can call the inner type's own methods without a cast; both refer to the same object.
		/// </summary>
		com.quavavio.starteam.ChangeRequest m_impl = null;
		
		/// <summary>
		/// Hands impl to Item first, then keeps the typed reference; unlike Wrap, this constructor
		/// accepts null and stores it.
		/// </summary>
		public ChangeRequest(com.quavavio.starteam.ChangeRequest impl) : base(impl)
		{
			m_impl = impl;
		}
		
		/// <summary>
		/// Returns null for a null inner object, so a missing change request stays null on the
		/// wrapper side instead of becoming a wrapper around nothing.
		/// </summary>
		public static ChangeRequest Wrap(com.quavavio.starteam.ChangeRequest impl)
		{
			if (impl != null)
				return new ChangeRequest(impl);
			else
				return null;
		}
		
		/// <summary>
		/// Gets the folder's inner object through Folder's conversion, creates a new inner change
		/// request under it, and then wraps that object through the constructor above.
		/// </summary>
		public ChangeRequest(Folder parentFolder)
			: this(new com.quavavio.starteam.ChangeRequest((com.quavavio.starteam.Folder) parentFolder))
		{}
		
		/// <summary>
		/// Each Get*DisplayName method passes an int code to the inner object and returns the text
		/// it produces; this wrapper does not validate the code.
		/// </summary>
		public virtual String GetPlatformDisplayName(int value)
		{
			try
			{
				return m_impl.getPlatformDisplayName(value);
			}
			catch(Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		
		public virtual String GetPriorityDisplayName(int value)
		{
			try
			{
				return m_impl.getPriorityDisplayName(value);
			}
			catch(Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		
		public virtual String GetSeverityDisplayName(int value)
		{
			try
			{
				return m_impl.getSeverityDisplayName(value);
			}
			catch(Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		
		public virtual String GetStatusDisplayName(int value)
		{
			try
			{
				return m_impl.getStatusDisplayName(value);
			}
			catch(Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}
		
		public virtual String GetRequestTypeDisplayName(int value)
		{
			try
			{
				return m_impl.getRequestTypeDisplayName(value);
			}
			catch(Throwable e)
			{
				throw Wrapper.Wrap(e);
			}
		}

		/// <summary>
		/// AddressedIn is read and written as a raw int, like the other int fields; the setter
		/// forwards the value unchanged, and any rejection from the inner setter arrives as the
		/// exception from Wrapper.Wrap.
		/// </summary>
		public int AddressedIn
		{
			get
			{
				try
				{
					return m_impl.getAddressedIn();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setAddressedIn(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int Platform
		{
			get
			{
				try
				{
					return m_impl.getPlatform();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setPlatform(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int Status
		{
			get
			{
				try
				{
					return m_impl.getStatus();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setStatus(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AddressedBy
		{
			get
			{
				try
				{
					return m_impl.getAddressedBy();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setAddressedBy(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int LastBuildTested
		{
			get
			{
				try
				{
					return m_impl.getLastBuildTested();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setLastBuildTested(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int RequestType
		{
			get
			{
				try
				{
					return m_impl.getRequestType();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setRequestType(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Read-only; the array is returned exactly as the inner object supplies it, with no
		/// wrapping.
		/// </summary>
		public int[] PossibleStatus
		{
			get
			{
				try
				{
					return m_impl.getPossibleStatus();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Number has only a getter, so it cannot be assigned through this wrapper.
		/// </summary>
		public int Number
		{
			get
			{
				try
				{
					return m_impl.getNumber();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int[] PossiblePlatform
		{
			get
			{
				try
				{
					return m_impl.getPossiblePlatform();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Read and written as an int like AddressedIn; nothing in this wrapper links the two
		/// values.
		/// </summary>
		public int AddressedInView
		{
			get
			{
				try
				{
					return m_impl.getAddressedInView();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setAddressedInView(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// String fields pass values through unchanged in both directions, null included, because
		/// nothing here inspects them.
		/// </summary>
		public String WorkAround
		{
			get
			{
				try
				{
					return m_impl.getWorkAround();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setWorkAround(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public String Description
		{
			get
			{
				try
				{
					return m_impl.getDescription();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setDescription(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public String TestCommand
		{
			get
			{
				try
				{
					return m_impl.getTestCommand();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setTestCommand(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int Severity
		{
			get
			{
				try
				{
					return m_impl.getSeverity();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setSeverity(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int Priority
		{
			get
			{
				try
				{
					return m_impl.getPriority();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setPriority(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public String Category
		{
			get
			{
				try
				{
					return m_impl.getCategory();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setCategory(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public String Synopsis
		{
			get
			{
				try
				{
					return m_impl.getSynopsis();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setSynopsis(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// The inner date value is wrapped in an OLEDateAdapter. For this return to compile,
		/// OLEDateAdapter must convert implicitly to System.DateTime. There is no setter.
		/// </summary>
		public System.DateTime VerifiedOn
		{
			get
			{
				try
				{
					return new OLEDateAdapter(m_impl.getVerifiedOn());
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public String Fix
		{
			get
			{
				try
				{
					return m_impl.getFix();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setFix(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public String ExternalReference
		{
			get
			{
				try
				{
					return m_impl.getExternalReference();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setExternalReference(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Converted through OLEDateAdapter in the same way as VerifiedOn; read-only.
		/// </summary>
		public System.DateTime ResolvedOn
		{
			get
			{
				try
				{
					return new OLEDateAdapter(m_impl.getResolvedOn());
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Read-only array taken directly from the inner object, like the other Possible*
		/// properties.
		/// </summary>
		public int[] PossibleRequestType
		{
			get
			{
				try
				{
					return m_impl.getPossibleRequestType();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Same OLEDateAdapter conversion as VerifiedOn and ResolvedOn; read-only.
		/// </summary>
		public System.DateTime ClosedOn
		{
			get
			{
				try
				{
					return new OLEDateAdapter(m_impl.getClosedOn());
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int[] PossibleSeverity
		{
			get
			{
				try
				{
					return m_impl.getPossibleSeverity();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public String Component
		{
			get
			{
				try
				{
					return m_impl.getComponent();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setComponent(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Kept as a raw int in both directions; this wrapper does not resolve it to any other
		/// object.
		/// </summary>
		public int Responsibility
		{
			get
			{
				try
				{
					return m_impl.getResponsibility();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
			set
			{
				try
				{
					m_impl.setResponsibility(value);
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int[] PossiblePriority
		{
			get
			{
				try
				{
					return m_impl.getPossiblePriority();
				}
				catch(Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
