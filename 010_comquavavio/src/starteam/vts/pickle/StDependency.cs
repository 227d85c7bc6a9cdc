using System;
using System.IO;
using java.io;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam.vts.pickle {
		/// <summary> StDependency is used to represent Task dependencies
		///
		/// </summary>
	    class StDependency {
			public int m_taskID;

			public int m_predecessorID;

			public int m_lagTime;

			public int m_typeCode;

			public int m_objectID;
		
			/// <summary> This method knows how to read the StDependency object from
			/// a Command stream.  This method must be coded such that
			/// it reads the object in exactly how the other end of the
			/// stream wrote it.
			///
			/// </summary>
			/// <param name="store">The input stream to read this object from.
			///
			/// </param>
			/// <exception cref="java.io.IOException">   if something bad happens.  The actual
			/// exceptions thrown are sub-classes such as
			/// EOFException, ConnectException, etc.
			///
			/// </exception>
			[JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void readGuts(Command store)
			{
				// The order must match writeGuts field for field. There is no count or version
				// prefix to detect a mismatch.
				m_taskID = store.readInt();
				m_predecessorID = store.readInt();
				m_lagTime = store.readInt();
				m_typeCode = store.readInt();
				m_objectID = store.readInt();
			}
		
			/// <summary> This method knows how to write the StDependency object to a
			/// Command stream.  This method must be coded such that it
			/// writes the object in exactly how the other end of the stream
			/// will expect it.
			///
			/// </summary>
			/// <param name="store">The output stream to write this object to.
			///
			/// </param>
			/// <exception cref="java.io.IOException">   if something bad happens.  The actual
			/// exceptions thrown are sub-classes such as
			/// EOFException, ConnectException, etc.
			///
			/// </exception>
			[JavaThrownExceptions("1;java/io/IOException;")]
			public virtual void writeGuts(Command store)
			{
				store.writeInt(m_taskID);
				store.writeInt(m_predecessorID);
				store.writeInt(m_lagTime);
				store.writeInt(m_typeCode);
				store.writeInt(m_objectID);
			}
			
            /// <summary> The default constructor.
			///
			/// </summary>
			public StDependency()
			{
			}
		
            /// <summary> The methods required for being clone-able.  Because Object.clone()
			/// is a protected member, our object must redefine this method
			/// and increase the visibility so that other objects can call
			/// the clone method on us.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(32772)]
			protected internal new virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// Print the dependency
			/// </summary>
			[JavaFlags(32769)]
			public override string ToString()
			{
				// Only the runtime's default text for the object is printed, not the dependency
				// fields.
				return ObjectImpl.jloToString(this);
			}
		} // StDependency
}
