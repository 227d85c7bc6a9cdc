using System;
using System.IO;
using java.io;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
namespace com.quavavio.starteam.vts.pickle {
		/// <summary> StStatusData
		///
		/// </summary>
	    class StStatusData {
			public int m_recordID;
			
			public int m_objectID;
			
			public int m_rootObjectID;
			
			public int m_version;
			
			public int m_fullPathRevision;
			
			public int m_contentRevision;
			
			public string m_dotNotation;
			
			public bool m_onRootPath;
			
			public int m_prelimStatus;
			
			public double m_syncTime;
			
			public int m_syncSize;
			
			public com.quavavio.util.MD5 m_syncMD5;
			
			public double m_recordTime;
			
			// Not part of the protocol.
			public GUID serverID;

			/// <summary> There is no purpose for using the default constructor, thus
			/// mark it private so people cannot use it.
			///
			/// </summary>
			private StStatusData()
			{
			}
		
			public StStatusData(GUID serverID)
			{
				this.serverID = serverID;
			}

			/// <summary> This method knows how to read the StatusData object from
			/// a Command stream.  This method must be coded such that
			/// it reads the object in exactly how the other end of the
			/// stream wrote it.
			///
			/// </summary>
			/// <param name="in">The input stream to read this object from.
			///
			/// </param>
			/// <exception cref="java.io.IOException">   if something bad happens.  The actual
			/// exceptions thrown are sub-classes such as
			/// EOFException, ConnectException, etc.
			///
			/// </exception>
			[JavaThrownExceptions("1;java/io/IOException;")]
			internal static StStatusData read(GUID serverID, Command @in)
			{
				// By default the dot notation is checked, so lenient reads must call the overload
				// with checkDot set to false.
				return read(serverID, @in, true);
			}
		
			/// <summary> This method knows how to read the StatusData object from
			/// a Command stream.  This method must be coded such that
			/// it reads the object in exactly how the other end of the
			/// stream wrote it.
			///
			/// </summary>
			/// <param name="in">The input stream to read this object from.
			///
			/// </param>
			/// <exception cref="java.io.IOException">   if something bad happens.  The actual
			/// exceptions thrown are sub-classes such as
			/// EOFException, ConnectException, etc.
			///
			/// </exception>
			[JavaThrownExceptions("1;java/io/IOException;")]
			internal static StStatusData read(GUID serverID, Command @in, bool checkDot)
			{
				StStatusData ret = new StStatusData(serverID);
				ret.m_recordID = @in.readInt();
				ret.m_objectID = @in.readInt();
				ret.m_rootObjectID = @in.readInt();
				ret.m_version = @in.readInt();
				ret.m_fullPathRevision = @in.readInt();
				ret.m_contentRevision = @in.readInt();
				ret.m_dotNotation = @in.readString();
				ret.m_onRootPath = @in.readBoolean();
				ret.m_prelimStatus = @in.readInt();
				// The times are read as doubles using the stream's time encoding, and the sync
				// fields describe the file as last synchronized.
				ret.m_syncTime = @in.readTime();
				ret.m_syncSize = @in.readInt();
				ret.m_syncMD5 = @in.readMD5();
				ret.m_recordTime = @in.readTime();
				if (checkDot)
				{
					// A real record, meaning recordID is not -1, must carry dot notation. A
					// recordID of -1 may have an empty one.
					if (ret.m_recordID != -1 && StringImpl.length(ret.m_dotNotation) == 0)
					{
						com.quavavio.util.Assert.internalError("StStatusData.read(), checkdot=true, recordID=" + ret.m_recordID);
					}
				}
				return ret;
			}
		
            /// <summary> The methods required for being clone-able.  Because Object.clone()
			/// is a protected member, our object must redefine this method
			/// and increase the visibility so that other objects can call
			/// the clone method on us.
			/// </summary>
			[JavaFlags(32772), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			protected internal new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary> Convert this object into a string.
			///
			/// </summary>
			[JavaFlags(32769)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
}
