/*
 * Wraps a Java SDK object that holds integer codes for property values, such as lock state, file
 * status, change request status and task priority, and exposes it as a .NET class. Each property
 * reads one int from the wrapped object every time it is accessed. Any java.lang.Throwable raised
 * during that read is turned into the exception built by Wrapper.Wrap. Wrap and the implicit
 * conversion pass null across the boundary unchanged in both directions, and IWrapper.Unwrap hands
 * the raw object back to other wrapper code. The static constructor initializes the SDK layer
 * before any member of the type runs.
 */
namespace Elrevia.StarTeam
{
	using Elrevia.StarTeam.Util.JSharp;
	using com.quavavio.starteam;

	/// <summary>
	/// The wrapper's only state is m_impl. The codes are instance properties rather than static
	/// constants, so a caller needs an instance, usually obtained from Wrap, before it can read any
	/// of them.
	/// </summary>
	public class PropertyEnums : IWrapper
	{
		/// <summary>
		/// C# runs this once, before the first instance is created and before any static member
		/// such as Wrap or the implicit conversion is used. That guarantees SDKWrapper.Init has run
		/// before any call reaches the wrapped object.
		/// </summary>
		static PropertyEnums()
		{
			SDKWrapper.Init();
		}

		/// <summary>
		/// This is an explicit interface implementation, so it can only be reached through an
		/// IWrapper reference. That keeps the raw object off this class's public surface while
		/// still letting generic wrapper code retrieve it. It returns m_impl exactly as stored,
		/// including null.
		/// </summary>
		object IWrapper.Unwrap()
		{
			return m_impl;
		}

		/// <summary>
		/// Delegates straight to the wrapped object's ToString. Unlike the properties there is no
		/// try/catch here, so any failure propagates without being passed through Wrapper.Wrap.
		/// </summary>
		public override string ToString()
		{
			return m_impl.ToString();
		}

		public override bool Equals(object obj)
		{
			// The as cast yields null when obj is null or is anything other than this wrapper
			// type, including a bare underlying SDK object, and the method then returns false.
			PropertyEnums box = obj as PropertyEnums;
			// The cast of box goes through the implicit operator below and unwraps it, so the
			// comparison runs between the two underlying objects. Two separate wrappers built
			// around the same underlying object therefore compare equal, given the usual reflexive
			// Equals.
			return (box != null && m_impl.Equals((com.quavavio.starteam.PropertyEnums)box));
		}

		/// <summary>
		/// Hashes the underlying object rather than the wrapper, which matches Equals. Wrappers
		/// that are equal through their underlying objects therefore produce the same hash code and
		/// behave correctly as keys in dictionaries and sets.
		/// </summary>
		public override int GetHashCode()
		{
			return m_impl.GetHashCode();
		}

		/// <summary>
		/// Lets a wrapper be passed wherever the SDK type is expected, without going through
		/// IWrapper.Unwrap.
		/// </summary>
		public static implicit operator com.quavavio.starteam.PropertyEnums(
			PropertyEnums arg)
		{
			// A null wrapper converts to null instead of throwing. A non-null wrapper converts to
			// the very object it was constructed with.
			return (arg != null) ? arg.m_impl : null;
		}

		/// <summary>
		/// Being readonly, this is assigned only here and in the constructor, so a wrapper can
		/// never switch to a different underlying object after construction. The null initializer
		/// is immediately replaced by whatever the constructor receives.
		/// </summary>
		readonly com.quavavio.starteam.PropertyEnums m_impl = null;

		/// <summary>
		/// Stores impl as given and does no work of its own. Every member of the class reads
		/// through this one reference.
		/// </summary>
		public PropertyEnums(com.quavavio.starteam.PropertyEnums impl)
		{
			m_impl = impl;
		}

		public static PropertyEnums Wrap(
			com.quavavio.starteam.PropertyEnums impl)
		{
			// Maps null to null instead of building a wrapper around nothing, so code wrapping an
			// optional SDK result can simply test the result for null. Each call creates a new
			// wrapper: wrapping the same object twice gives two distinct references that are still
			// equal under Equals.
			return (impl != null) ? new PropertyEnums(impl) : null;
		}

		/// <summary>
		/// Every property from here to the end of the class has the same shape. It reads one int
		/// member of the wrapped object on each access, with no caching, and it returns that number
		/// unchanged. The wrapper fixes none of the values itself, so callers should compare
		/// against these properties rather than against literal ints. This first group covers lock
		/// codes relative to the current user.
		/// </summary>
		public int MY_LOCK_NOT_LOCKED_BY_ME
		{
			get
			{
				// The try covers only the read of the member. Catching Throwable rather than just
				// Java exceptions also traps Java errors, so anything the Java side throws leaves
				// this getter as whatever Wrapper.Wrap produces.
				try
				{
					return m_impl.MY_LOCK_NOT_LOCKED_BY_ME;
				}
				catch (java.lang.Throwable e)
				{
					// throw is applied to the value Wrapper.Wrap returns. The type of the thrown
					// exception is therefore decided inside Wrapper.Wrap, with the caught Java
					// object passed in as the source of its details.
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME
		{
			get
			{
				try
				{
					return m_impl.MY_LOCK_EXCLUSIVELY_LOCKED_BY_ME;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME
		{
			get
			{
				try
				{
					return m_impl.MY_LOCK_NON_EXCLUSIVELY_LOCKED_BY_ME;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of codes. They are ints, not bools, so a value read elsewhere should be
		/// tested against the matching code rather than treated as true or false.
		/// </summary>
		public int READ_ONLY_NO
		{
			get
			{
				try
				{
					return m_impl.READ_ONLY_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int READ_ONLY_YES
		{
			get
			{
				try
				{
					return m_impl.READ_ONLY_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Another no/yes pair, following the same int-code rule as the read-only pair above. Each
		/// access goes back to the wrapped object rather than reading a stored copy.
		/// </summary>
		public int AM_I_RECIPIENT_NO
		{
			get
			{
				try
				{
					return m_impl.AM_I_RECIPIENT_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AM_I_RECIPIENT_YES
		{
			get
			{
				try
				{
					return m_impl.AM_I_RECIPIENT_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair for the flag property. Whatever ints the wrapped object holds pass
		/// straight through to the caller.
		/// </summary>
		public int FLAG_NO
		{
			get
			{
				try
				{
					return m_impl.FLAG_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FLAG_YES
		{
			get
			{
				try
				{
					return m_impl.FLAG_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Two codes for topic type. Code that branches on a topic type value should compare it
		/// against both of these properties.
		/// </summary>
		public int TOPIC_TYPE_TOPIC
		{
			get
			{
				try
				{
					return m_impl.TOPIC_TYPE_TOPIC;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TOPIC_TYPE_RESPONSE
		{
			get
			{
				try
				{
					return m_impl.TOPIC_TYPE_RESPONSE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Active and inactive topic status codes, read one at a time from the wrapped object.
		/// </summary>
		public int TOPIC_STATUS_ACTIVE
		{
			get
			{
				try
				{
					return m_impl.TOPIC_STATUS_ACTIVE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TOPIC_STATUS_INACTIVE
		{
			get
			{
				try
				{
					return m_impl.TOPIC_STATUS_INACTIVE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Read and unread status codes. Like every property here, a failure while reading one
		/// surfaces as the Wrapper.Wrap exception, not as a Java type.
		/// </summary>
		public int READ_STATUS_READ
		{
			get
			{
				try
				{
					return m_impl.READ_STATUS_READ;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int READ_STATUS_UNREAD
		{
			get
			{
				try
				{
					return m_impl.READ_STATUS_UNREAD;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three topic priority codes. Nothing in this class says a higher priority has a larger
		/// number, so ordering comparisons depend on the actual values held by the wrapped object.
		/// </summary>
		public int TOPIC_PRIORITY_LOW
		{
			get
			{
				try
				{
					return m_impl.TOPIC_PRIORITY_LOW;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TOPIC_PRIORITY_NORMAL
		{
			get
			{
				try
				{
					return m_impl.TOPIC_PRIORITY_NORMAL;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TOPIC_PRIORITY_HIGH
		{
			get
			{
				try
				{
					return m_impl.TOPIC_PRIORITY_HIGH;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three share state codes: not shared, root share and derived share.
		/// </summary>
		public int SHARE_STATE_NOT_SHARED
		{
			get
			{
				try
				{
					return m_impl.SHARE_STATE_NOT_SHARED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int SHARE_STATE_ROOT_SHARE
		{
			get
			{
				try
				{
					return m_impl.SHARE_STATE_ROOT_SHARE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int SHARE_STATE_DERIVED_SHARE
		{
			get
			{
				try
				{
					return m_impl.SHARE_STATE_DERIVED_SHARE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Four compression level codes. The declaration order here says nothing about how the
		/// underlying numbers are ordered.
		/// </summary>
		public int FILE_COMPRESSION_LEVEL_NONE
		{
			get
			{
				try
				{
					return m_impl.FILE_COMPRESSION_LEVEL_NONE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_COMPRESSION_LEVEL_MAXIMIZE_SPEED
		{
			get
			{
				try
				{
					return m_impl.FILE_COMPRESSION_LEVEL_MAXIMIZE_SPEED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_COMPRESSION_LEVEL_DEFAULT
		{
			get
			{
				try
				{
					return m_impl.FILE_COMPRESSION_LEVEL_DEFAULT;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_COMPRESSION_LEVEL_MAXIMIZE_COMPRESSION
		{
			get
			{
				try
				{
					return m_impl.FILE_COMPRESSION_LEVEL_MAXIMIZE_COMPRESSION;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Two storage type codes: full versions and delta.
		/// </summary>
		public int FILE_STORAGE_TYPE_FULL_VERSIONS
		{
			get
			{
				try
				{
					return m_impl.FILE_STORAGE_TYPE_FULL_VERSIONS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_STORAGE_TYPE_DELTA
		{
			get
			{
				try
				{
					return m_impl.FILE_STORAGE_TYPE_DELTA;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of sync-on-root-path codes.
		/// </summary>
		public int FILE_SYNC_ON_ROOT_PATH_NO
		{
			get
			{
				try
				{
					return m_impl.FILE_SYNC_ON_ROOT_PATH_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_SYNC_ON_ROOT_PATH_YES
		{
			get
			{
				try
				{
					return m_impl.FILE_SYNC_ON_ROOT_PATH_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of executable codes.
		/// </summary>
		public int FILE_EXECUTABLE_NO
		{
			get
			{
				try
				{
					return m_impl.FILE_EXECUTABLE_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_EXECUTABLE_YES
		{
			get
			{
				try
				{
					return m_impl.FILE_EXECUTABLE_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three encoding codes: binary, ascii and unicode. These are only identifiers passed to or
		/// compared against the SDK; no text conversion happens in this class.
		/// </summary>
		public int FILE_ENCODING_BINARY
		{
			get
			{
				try
				{
					return m_impl.FILE_ENCODING_BINARY;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_ENCODING_ASCII
		{
			get
			{
				try
				{
					return m_impl.FILE_ENCODING_ASCII;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_ENCODING_UNICODE
		{
			get
			{
				try
				{
					return m_impl.FILE_ENCODING_UNICODE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three archive type codes, each returned unchanged from the wrapped object.
		/// </summary>
		public int FILE_ARCHIVE_TYPE_NATIVE
		{
			get
			{
				try
				{
					return m_impl.FILE_ARCHIVE_TYPE_NATIVE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_ARCHIVE_TYPE_PVCS
		{
			get
			{
				try
				{
					return m_impl.FILE_ARCHIVE_TYPE_PVCS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_ARCHIVE_TYPE_VSS
		{
			get
			{
				try
				{
					return m_impl.FILE_ARCHIVE_TYPE_VSS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three archive format codes. One of them is named NOT_APPLICABLE, and callers compare
		/// against it like any other code.
		/// </summary>
		public int FILE_ARCHIVE_FORMAT_NOT_APPLICABLE
		{
			get
			{
				try
				{
					return m_impl.FILE_ARCHIVE_FORMAT_NOT_APPLICABLE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_ARCHIVE_FORMAT_NATIVE_I
		{
			get
			{
				try
				{
					return m_impl.FILE_ARCHIVE_FORMAT_NATIVE_I;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_ARCHIVE_FORMAT_NATIVE_II
		{
			get
			{
				try
				{
					return m_impl.FILE_ARCHIVE_FORMAT_NATIVE_II;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Seven file status codes, from CURRENT to MISSING. A status value obtained elsewhere is
		/// identified by equality with one of these properties.
		/// </summary>
		public int FILE_STATUS_CURRENT
		{
			get
			{
				try
				{
					return m_impl.FILE_STATUS_CURRENT;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_STATUS_MODIFIED
		{
			get
			{
				try
				{
					return m_impl.FILE_STATUS_MODIFIED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_STATUS_OUT_OF_DATE
		{
			get
			{
				try
				{
					return m_impl.FILE_STATUS_OUT_OF_DATE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_STATUS_MERGE
		{
			get
			{
				try
				{
					return m_impl.FILE_STATUS_MERGE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_STATUS_UNKNOWN
		{
			get
			{
				try
				{
					return m_impl.FILE_STATUS_UNKNOWN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_STATUS_NOT_IN_VIEW
		{
			get
			{
				try
				{
					return m_impl.FILE_STATUS_NOT_IN_VIEW;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_STATUS_MISSING
		{
			get
			{
				try
				{
					return m_impl.FILE_STATUS_MISSING;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three branch state codes: not branched, branched and root.
		/// </summary>
		public int BRANCH_STATE_NOT_BRANCHED
		{
			get
			{
				try
				{
					return m_impl.BRANCH_STATE_NOT_BRANCHED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int BRANCH_STATE_BRANCHED
		{
			get
			{
				try
				{
					return m_impl.BRANCH_STATE_BRANCHED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int BRANCH_STATE_ROOT
		{
			get
			{
				try
				{
					return m_impl.BRANCH_STATE_ROOT;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of branch-on-change codes.
		/// </summary>
		public int BRANCH_ON_CHANGE_NO
		{
			get
			{
				try
				{
					return m_impl.BRANCH_ON_CHANGE_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int BRANCH_ON_CHANGE_YES
		{
			get
			{
				try
				{
					return m_impl.BRANCH_ON_CHANGE_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of sync-known codes.
		/// </summary>
		public int FILE_SYNC_KNOWN_NO
		{
			get
			{
				try
				{
					return m_impl.FILE_SYNC_KNOWN_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_SYNC_KNOWN_YES
		{
			get
			{
				try
				{
					return m_impl.FILE_SYNC_KNOWN_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of local-file-exists codes.
		/// </summary>
		public int FILE_LOCAL_FILE_EXISTS_NO
		{
			get
			{
				try
				{
					return m_impl.FILE_LOCAL_FILE_EXISTS_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FILE_LOCAL_FILE_EXISTS_YES
		{
			get
			{
				try
				{
					return m_impl.FILE_LOCAL_FILE_EXISTS_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// The public name of this property differs from the member it reads on the wrapped object.
		/// The same holds for TASK_ORIGIN_TORMELIN further down, so keep that mapping intact if
		/// either side is renamed.
		/// </summary>
		public int PROJECT_TYPE_TORMELIN
		{
			get
			{
				try
				{
					return m_impl.PROJECT_TYPE_STARTEAM;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// The remaining project type codes, read under the same names on both sides.
		/// </summary>
		public int PROJECT_TYPE_PVCS
		{
			get
			{
				try
				{
					return m_impl.PROJECT_TYPE_PVCS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int PROJECT_TYPE_VISUAL_SOURCESAFE
		{
			get
			{
				try
				{
					return m_impl.PROJECT_TYPE_VISUAL_SOURCESAFE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Five project encryption codes. This class only exposes the code values; selecting one of
		/// them does not encrypt anything here.
		/// </summary>
		public int PROJECT_ENCRYPTION_NONE
		{
			get
			{
				try
				{
					return m_impl.PROJECT_ENCRYPTION_NONE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int PROJECT_ENCRYPTION_RC4
		{
			get
			{
				try
				{
					return m_impl.PROJECT_ENCRYPTION_RC4;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int PROJECT_ENCRYPTION_RC2_ECB
		{
			get
			{
				try
				{
					return m_impl.PROJECT_ENCRYPTION_RC2_ECB;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int PROJECT_ENCRYPTION_RC2_CBC
		{
			get
			{
				try
				{
					return m_impl.PROJECT_ENCRYPTION_RC2_CBC;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int PROJECT_ENCRYPTION_RC2_CFB
		{
			get
			{
				try
				{
					return m_impl.PROJECT_ENCRYPTION_RC2_CFB;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Sixteen audit event codes, from CREATED to COMMENT_EDITED. Each one is a separate
		/// property, so adding an event means adding another getter of the same shape.
		/// </summary>
		public int AUDIT_EVENT_ID_CREATED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_CREATED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_MODIFIED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_MODIFIED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_BRANCHED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_BRANCHED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_DELETED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_DELETED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_MOVED_FROM
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_MOVED_FROM;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_MOVED_TO
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_MOVED_TO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_SHARED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_SHARED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_ADDED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_ADDED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_CHECKED_IN
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_CHECKED_IN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_CHECKED_OUT
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_CHECKED_OUT;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_LOCKED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_LOCKED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_UNLOCKED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_UNLOCKED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_LOCK_BROKEN
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_LOCK_BROKEN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_VAULT_CONVERTED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_VAULT_CONVERTED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_ITEM_OVERWRITTEN
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_ITEM_OVERWRITTEN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int AUDIT_EVENT_ID_COMMENT_EDITED
		{
			get
			{
				try
				{
					return m_impl.AUDIT_EVENT_ID_COMMENT_EDITED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Eight change request platform codes. WINDOWS_2000 is declared last, after OTHER, which
		/// again shows that the order of these properties is not a numeric order.
		/// </summary>
		public int CR_PLATFORM_ALL
		{
			get
			{
				try
				{
					return m_impl.CR_PLATFORM_ALL;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_PLATFORM_WINDOWS_95
		{
			get
			{
				try
				{
					return m_impl.CR_PLATFORM_WINDOWS_95;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_PLATFORM_WINDOWS_98
		{
			get
			{
				try
				{
					return m_impl.CR_PLATFORM_WINDOWS_98;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_PLATFORM_WINDOWS_NT
		{
			get
			{
				try
				{
					return m_impl.CR_PLATFORM_WINDOWS_NT;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_PLATFORM_MACOS
		{
			get
			{
				try
				{
					return m_impl.CR_PLATFORM_MACOS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_PLATFORM_UNIX
		{
			get
			{
				try
				{
					return m_impl.CR_PLATFORM_UNIX;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_PLATFORM_OTHER
		{
			get
			{
				try
				{
					return m_impl.CR_PLATFORM_OTHER;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_PLATFORM_WINDOWS_2000
		{
			get
			{
				try
				{
					return m_impl.CR_PLATFORM_WINDOWS_2000;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Two change request type codes: defect and suggestion.
		/// </summary>
		public int CR_TYPE_DEFECT
		{
			get
			{
				try
				{
					return m_impl.CR_TYPE_DEFECT;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_TYPE_SUGGESTION
		{
			get
			{
				try
				{
					return m_impl.CR_TYPE_SUGGESTION;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three change request severity codes: low, medium and high.
		/// </summary>
		public int CR_SEVERITY_LOW
		{
			get
			{
				try
				{
					return m_impl.CR_SEVERITY_LOW;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_SEVERITY_MEDIUM
		{
			get
			{
				try
				{
					return m_impl.CR_SEVERITY_MEDIUM;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_SEVERITY_HIGH
		{
			get
			{
				try
				{
					return m_impl.CR_SEVERITY_HIGH;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Twenty-one change request status codes. There are nine base statuses, and six of them
		/// reappear once as VERIFIED_ and once as CLOSED_ variants. All of them are separate ints,
		/// so matching a status needs an equality test against the exact property.
		/// </summary>
		public int CR_STATUS_NEW
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_NEW;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_OPEN
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_OPEN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_IN_PROGRESS
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_IN_PROGRESS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_CANNOT_REPRODUCE
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_CANNOT_REPRODUCE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_AS_DESIGNED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_AS_DESIGNED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_FIXED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_FIXED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_DOCUMENTED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_DOCUMENTED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_IS_DUPLICATE
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_IS_DUPLICATE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_DEFERRED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_DEFERRED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_VERIFIED_CANNOT_REPRODUCE
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_VERIFIED_CANNOT_REPRODUCE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// More VERIFIED_ variants, each read independently from the wrapped object on every
		/// access.
		/// </summary>
		public int CR_STATUS_VERIFIED_AS_DESIGNED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_VERIFIED_AS_DESIGNED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_VERIFIED_FIXED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_VERIFIED_FIXED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_VERIFIED_DOCUMENTED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_VERIFIED_DOCUMENTED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_VERIFIED_IS_DUPLICATE
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_VERIFIED_IS_DUPLICATE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_VERIFIED_DEFERRED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_VERIFIED_DEFERRED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// The six CLOSED_ variants mirror the six VERIFIED_ ones above, one for one.
		/// </summary>
		public int CR_STATUS_CLOSED_CANNOT_REPRODUCE
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_CLOSED_CANNOT_REPRODUCE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_CLOSED_AS_DESIGNED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_CLOSED_AS_DESIGNED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_CLOSED_FIXED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_CLOSED_FIXED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_CLOSED_DOCUMENTED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_CLOSED_DOCUMENTED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_CLOSED_IS_DUPLICATE
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_CLOSED_IS_DUPLICATE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_STATUS_CLOSED_DEFERRED
		{
			get
			{
				try
				{
					return m_impl.CR_STATUS_CLOSED_DEFERRED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of change request priority codes. This is a two-value flag, unlike the
		/// multi-level task priority codes below.
		/// </summary>
		public int CR_PRIORITY_NO
		{
			get
			{
				try
				{
					return m_impl.CR_PRIORITY_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int CR_PRIORITY_YES
		{
			get
			{
				try
				{
					return m_impl.CR_PRIORITY_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three task type codes: fixed duration, fixed units and fixed work.
		/// </summary>
		public int TASK_TYPE_FIXED_DURATION
		{
			get
			{
				try
				{
					return m_impl.TASK_TYPE_FIXED_DURATION;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_TYPE_FIXED_UNITS
		{
			get
			{
				try
				{
					return m_impl.TASK_TYPE_FIXED_UNITS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_TYPE_FIXED_WORK
		{
			get
			{
				try
				{
					return m_impl.TASK_TYPE_FIXED_WORK;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Ten task priority codes, starting with DO_NOT_LEVEL and running from HIGHEST to LOWEST.
		/// As with the other priority groups, ranking by number relies on the wrapped object's
		/// values, not on this order.
		/// </summary>
		public int TASK_PRIORITY_DO_NOT_LEVEL
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_DO_NOT_LEVEL;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_HIGHEST
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_HIGHEST;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_VERY_HIGH
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_VERY_HIGH;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_HIGHER
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_HIGHER;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_HIGH
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_HIGH;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_MEDIUM
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_MEDIUM;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_LOW
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_LOW;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_LOWER
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_LOWER;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_VERY_LOW
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_VERY_LOW;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_PRIORITY_LOWEST
		{
			get
			{
				try
				{
					return m_impl.TASK_PRIORITY_LOWEST;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of needs-attention codes.
		/// </summary>
		public int TASK_NEEDS_ATTENTION_NO
		{
			get
			{
				try
				{
					return m_impl.TASK_NEEDS_ATTENTION_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_NEEDS_ATTENTION_YES
		{
			get
			{
				try
				{
					return m_impl.TASK_NEEDS_ATTENTION_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Reads a differently named member on the wrapped object, just like PROJECT_TYPE_TORMELIN.
		/// </summary>
		public int TASK_ORIGIN_TORMELIN
		{
			get
			{
				try
				{
					return m_impl.TASK_ORIGIN_STARTEAM;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// The other task origin code, read under the same name on both sides.
		/// </summary>
		public int TASK_ORIGIN_MSPROJECT
		{
			get
			{
				try
				{
					return m_impl.TASK_ORIGIN_MSPROJECT;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of milestone codes.
		/// </summary>
		public int TASK_MILESTONE_NO
		{
			get
			{
				try
				{
					return m_impl.TASK_MILESTONE_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_MILESTONE_YES
		{
			get
			{
				try
				{
					return m_impl.TASK_MILESTONE_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// A no/yes pair of is-my-task codes.
		/// </summary>
		public int TASK_IS_MY_TASK_NO
		{
			get
			{
				try
				{
					return m_impl.TASK_IS_MY_TASK_NO;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_IS_MY_TASK_YES
		{
			get
			{
				try
				{
					return m_impl.TASK_IS_MY_TASK_YES;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Eight task constraint type codes covering start and finish limits. Only the codes are
		/// exposed here; any dates they refer to live elsewhere.
		/// </summary>
		public int TASK_CONSTRAINT_TYPE_AS_LATE_AS_POSSIBLE
		{
			get
			{
				try
				{
					return m_impl.TASK_CONSTRAINT_TYPE_AS_LATE_AS_POSSIBLE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_CONSTRAINT_TYPE_AS_SOON_AS_POSSIBLE
		{
			get
			{
				try
				{
					return m_impl.TASK_CONSTRAINT_TYPE_AS_SOON_AS_POSSIBLE;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_CONSTRAINT_TYPE_FINISH_NO_EARLIER_THAN
		{
			get
			{
				try
				{
					return m_impl.TASK_CONSTRAINT_TYPE_FINISH_NO_EARLIER_THAN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_CONSTRAINT_TYPE_FINISH_NO_LATER_THAN
		{
			get
			{
				try
				{
					return m_impl.TASK_CONSTRAINT_TYPE_FINISH_NO_LATER_THAN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_CONSTRAINT_TYPE_MUST_FINISH_ON
		{
			get
			{
				try
				{
					return m_impl.TASK_CONSTRAINT_TYPE_MUST_FINISH_ON;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_CONSTRAINT_TYPE_MUST_START_ON
		{
			get
			{
				try
				{
					return m_impl.TASK_CONSTRAINT_TYPE_MUST_START_ON;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_CONSTRAINT_TYPE_START_NO_EARLIER_THAN
		{
			get
			{
				try
				{
					return m_impl.TASK_CONSTRAINT_TYPE_START_NO_EARLIER_THAN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_CONSTRAINT_TYPE_START_NO_LATER_THAN
		{
			get
			{
				try
				{
					return m_impl.TASK_CONSTRAINT_TYPE_START_NO_LATER_THAN;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Six task status codes, from PENDING to HOLD.
		/// </summary>
		public int TASK_STATUS_PENDING
		{
			get
			{
				try
				{
					return m_impl.TASK_STATUS_PENDING;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_STATUS_READY_TO_START
		{
			get
			{
				try
				{
					return m_impl.TASK_STATUS_READY_TO_START;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_STATUS_IN_PROGRESS
		{
			get
			{
				try
				{
					return m_impl.TASK_STATUS_IN_PROGRESS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_STATUS_FINISHED
		{
			get
			{
				try
				{
					return m_impl.TASK_STATUS_FINISHED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_STATUS_CLOSED
		{
			get
			{
				try
				{
					return m_impl.TASK_STATUS_CLOSED;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASK_STATUS_HOLD
		{
			get
			{
				try
				{
					return m_impl.TASK_STATUS_HOLD;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Three folder exclude flag codes: no exclude list, local list, and inherited plus local
		/// list.
		/// </summary>
		public int FOLDER_EXCLUDE_FLAGS_NO_EXCLUDE_LIST
		{
			get
			{
				try
				{
					return m_impl.FOLDER_EXCLUDE_FLAGS_NO_EXCLUDE_LIST;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FOLDER_EXCLUDE_FLAGS_LOCAL_EXCLUDE_LIST
		{
			get
			{
				try
				{
					return m_impl.FOLDER_EXCLUDE_FLAGS_LOCAL_EXCLUDE_LIST;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int FOLDER_EXCLUDE_FLAGS_INHERIT_AND_LOCAL_EXCLUDE_LIST
		{
			get
			{
				try
				{
					return m_impl.FOLDER_EXCLUDE_FLAGS_INHERIT_AND_LOCAL_EXCLUDE_LIST;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// Four task dependency type codes. The names are used as they stand, and each getter
		/// returns the wrapped object's value unchanged.
		/// </summary>
		public int TASKDEPENDENCY_TYPE_FS
		{
			get
			{
				try
				{
					return m_impl.TASKDEPENDENCY_TYPE_FS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASKDEPENDENCY_TYPE_SS
		{
			get
			{
				try
				{
					return m_impl.TASKDEPENDENCY_TYPE_SS;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		public int TASKDEPENDENCY_TYPE_FF
		{
			get
			{
				try
				{
					return m_impl.TASKDEPENDENCY_TYPE_FF;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}

		/// <summary>
		/// The last getter, with the same read-and-translate pattern as all the others. Any new
		/// code added to this class should follow the same try/catch around a single member read.
		/// </summary>
		public int TASKDEPENDENCY_TYPE_SF
		{
			get
			{
				try
				{
					return m_impl.TASKDEPENDENCY_TYPE_SF;
				}
				catch (java.lang.Throwable e)
				{
					throw Wrapper.Wrap(e);
				}
			}
		}
	}
}
