/*
 * Holds one diff edit: an action code plus start and end positions in the source and in the
 * target. The two factories read the same five ints in the same order, one from a raw vault stream
 * through Util.readInt and one from a Command. The ints are widened into long fields. ToString
 * prints them as [action,startSource,endSource,startTarget,endTarget].
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam.vts.pickle
{
	internal class DiffChange
	{
		private long m_action;

		private long m_startSource;

		private long m_endSource;

		private long m_startTarget;

		private long m_endTarget;

		[JavaFlags(4)]
		protected internal DiffChange()
		{
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static DiffChange readFromVault(java.io.InputStream @in, int revlevel)
		{
			DiffChange diffChange = new DiffChange();
			diffChange.m_action = com.quavavio.starteam.vts.pickle.Util.readInt(@in);
			diffChange.m_startSource = Util.readInt(@in);
			diffChange.m_endSource = Util.readInt(@in);
			diffChange.m_startTarget = Util.readInt(@in);
			diffChange.m_endTarget = Util.readInt(@in);
			return diffChange;
		}

		/// <exception cref="System.IO.IOException"></exception>
		[JavaThrownExceptions("1;java/io/IOException;")]
		internal static DiffChange readFromWire(Command @in)
		{
			DiffChange diffChange = new DiffChange();
			// The order must match readFromVault: action, source start, source end, target start,
			// target end.
			diffChange.m_action = @in.readInt();
			diffChange.m_startSource = @in.readInt();
			diffChange.m_endSource = @in.readInt();
			diffChange.m_startTarget = @in.readInt();
			diffChange.m_endTarget = @in.readInt();
			return diffChange;
		}

		/// <summary>Returns a string representation of this object.</summary>
		/// <remarks>Returns a string representation of this object.</remarks>
		public override string ToString()
		{
			return
				ObjectImpl.jloToString(this) + "[" +
				m_action + "," + m_startSource + "," + m_endSource + "," + m_startTarget + "," + m_endTarget + "]";
		}

		[JavaFlags(32772)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
