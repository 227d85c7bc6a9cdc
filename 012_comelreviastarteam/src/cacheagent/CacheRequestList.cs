/*
 * Indexes each request two ways, by raw MD5 and by public MD5 hex string, with each key mapping to
 * a Vector of every request for that digest, and also keeps the requests in insertion order.
 * CacheClient walks the distinct raw MD5s and reports outcomes through setRequestStatus, which
 * counts finished requests for progress reporting.
 */
#pragma warning disable 108
using java.lang;
using java.util;
using com.quavavio.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
namespace com.elrevia.starteam.cacheagent
{
	/// <summary>
	/// A hashtable-based list that holds CacheRequests.
	/// </summary>
	public class CacheRequestList : System.Object
	{
		private const int INITIAL_CAPACITY = 100;

		/// <summary>
		/// Keys are MD5 objects, so lookups depend on MD5's equality and hash code; every stored
		/// Vector holds at least one request.
		/// </summary>
		private java.util.Hashtable m_rawMD5Table;
		private java.util.Hashtable m_publicMD5Table;
		private java.util.Vector m_requestVector;
		/// <summary>
		/// Number of status updates past NewRequest; it is incremented under this object's lock
		/// because worker threads can report at the same time.
		/// </summary>
		private int m_reqsCompleted;

		public CacheRequestList()
		{
			m_rawMD5Table = new java.util.Hashtable(INITIAL_CAPACITY);
			m_publicMD5Table = new java.util.Hashtable(INITIAL_CAPACITY);
			m_requestVector = new java.util.Vector(INITIAL_CAPACITY);
			m_reqsCompleted = 0;
		}
		
		public virtual CacheRequest addRequest(MD5 rawMD5, System.Object reqArg)
		{
			// Duplicates are kept: a second request for the same raw MD5 is appended to the
			// existing Vector, so getRequestCount can exceed getMD5Count.
			CacheRequest request = new CacheRequest(rawMD5, reqArg);
			m_requestVector.addElement(request);
			java.util.Vector md5Vector = (java.util.Vector) m_rawMD5Table.@get(rawMD5);
			
			if (md5Vector == null)
			{
				md5Vector = new java.util.Vector();
				m_rawMD5Table.put(rawMD5,md5Vector);
			}
			md5Vector.addElement(request);
			
			System.String publicMD5 = request.getPublicMD5();
			md5Vector = (java.util.Vector) m_publicMD5Table.@get(publicMD5);
			if (md5Vector == null)
			{
				md5Vector = new java.util.Vector();
				m_publicMD5Table.put(publicMD5,md5Vector);
			}
			md5Vector.addElement(request);
			return request;
		}
		
		public virtual int getRequestsComplete()
		{
			return m_reqsCompleted;
		}
		
		public virtual CacheRequest[] getRequestArray()
		{
			int size = m_requestVector.size();
			if (size >= 0)
			{
			}
			else
				throw new java.lang.NegativeArraySizeException();
			CacheRequest[] requestArray = new CacheRequest[size];
			// Returns a fresh array, so requests added later do not appear in it.
			m_requestVector.copyInto(requestArray);
			return requestArray;
		}
		
		public virtual int getPercentComplete()
		{
			// An empty list reports 0 instead of dividing by zero. Example: 3 of 8 done gives 3 /
			// 8 * 100 = 37.5 before Utilities.floatToInt converts it.
			if (m_requestVector.size() == 0)
				return 0;
			return Utilities.floatToInt((float) m_reqsCompleted / m_requestVector.size() * 100.0f);
		}
		
		[JavaFlags(0)]
		public virtual java.util.Vector getPublicMD5Vector(System.String publicMD5)
		{
			return (java.util.Vector) m_publicMD5Table.@get(publicMD5);
		}
		
		[JavaFlags(0)]
		public virtual java.util.Enumeration getMD5s()
		{
			// Hashtable key order is unspecified, so batches are not built in insertion order.
			return m_rawMD5Table.keys();
		}
		
		[JavaFlags(0)]
		public virtual java.util.Vector getMD5Vector(MD5 rawMD5)
		{
			return (java.util.Vector) m_rawMD5Table.@get(rawMD5);
		}
		
		public virtual int getRequestCount()
		{
			return m_requestVector.size();
		}
		
		public virtual int getMD5Count()
		{
			return m_rawMD5Table.size();
		}
		
		[JavaFlags(0)]
		public virtual void  setRequestStatus(CacheRequest request, int status, int failReason)
		{
			request.setStatus(status, failReason);
			// Any status other than NewRequest counts, failures included; setting a finished
			// status twice on one request counts it twice.
			if (status != CacheRequest.NewRequest)
			{
				lock(this)
				{
					m_reqsCompleted++;
				}
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
