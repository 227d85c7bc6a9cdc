using System;
using System.ComponentModel;
using System.Collections;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
namespace com.quavavio.starteam
{
	/// <summary> Defines a Workstation object present on the server
	/// <p>
	/// This class is uses in support for the WorkRecord class.  <br>
	/// <p>
	/// <p><dl><dt><b>GroupWare:</b></dt><dd><ul>
	/// <li>StarTeam Core</li>
	/// </ul></dd></dl>
	/// 
	/// </summary>
	public class Workstation
	{
		private int m_id;
		private System.String m_name;
		private Workstation()
		{
			InitBlock();
		}
		
		/// <summary> Constructs an instance given the necessary data.</summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal Workstation(int id, System.String name)
		{
			InitBlock();
			m_id = id;
			m_name = name;
		}
		
		/// <summary> Get the ID of the workstation.
		/// </summary>
		public virtual int getID()
		{
			return m_id;
		}
		
		/// <summary> Get the name of the workstation. </summary>
		public virtual System.String getName()
		{
			return m_name;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		internal static void  readGuts(Command cmd, java.util.Hashtable h)
		{
			// 1
			int id = cmd.readInt();
			// 2
			System.String name = cmd.readString();
			// An entry already in h under the same ID is overwritten, so only the last duplicate
			// read is kept.
			h.put(new java.lang.Integer(id), new Workstation(id, name));
		}
		
		override public System.String ToString()
		{
			return "Workstation ID: " + m_id + ", name: " + m_name;
		}
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			// An ID of -1 and an empty name are the defaults for an instance built without server
			// data.
			m_id = - 1;
			m_name = "";
		}
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
