using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
	/// <summary>
	/// Puts the rows of a property matrix (VariantMatrix_Reader) into the TypedResource_Data
	/// objects of a map from object ID (Integer) to data. Rows whose ID is not in the map are
	/// skipped.
	/// </summary>
	[JavaFlags(32)]
	internal class TypedResource_VariantMatrix_Marshaler : VariantMatrix_Marshaler
	{
		[JavaFlags(4)]
		protected internal Type m_type;
		[JavaFlags(4)]
		protected internal java.util.Hashtable m_IDsToData;
		[JavaFlags(4)]
		protected internal int[] m_pids;
		[JavaFlags(4)]
		protected internal com.quavavio.util.OLEDate m_updateTime;

		public TypedResource_VariantMatrix_Marshaler(Type type, java.util.Hashtable IDsToData)
		{
			m_type = type;
			m_IDsToData = IDsToData;
			m_pids = new int[0];
			m_updateTime = null;
		}

		public virtual void setPropertyCount(int nProperties)
		{
			m_pids = new int[nProperties];
		}

		public virtual void setPropertyIdAt(int index, int PID)
		{
			m_pids[index] = PID;
		}

		public virtual void startItems(int nItems)
		{
		}

		public virtual object startItem(int id)
		{
			return m_IDsToData.get(new java.lang.Integer(id));
		}

		public virtual void setProperty(object item, int index, object value)
		{
			if (item != null)
			{
				((TypedResource_Data) item).putByPid(m_pids[index], value);
			}
		}

		public virtual void endItem(object item)
		{
		}

		public virtual void endItems()
		{
		}
	}
}
