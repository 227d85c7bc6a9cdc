/*
 * Presents a slice of another character sequence as a sequence of its own: length is the stored
 * count, and charAt(n) reads position start plus n of the underlying data.
 */
namespace com.quavavio.diff
{
	public class SharedCharSequence:CharSequence
	{
				virtual public int length()
		{
      		return m_length;
		}
		virtual public char charAt(int n)
		{
      		return m_data.charAt(m_start + n);
		}

		/// <summary>
		/// For example, start 4 and length 3 expose underlying positions 4 to 6 as indexes 0 to 2.
		/// </summary>
		public SharedCharSequence(CharSequence data, int start, int length):base()
		{
			this.initializeFields();
      		m_data = data;
      		m_start = start;
      		m_length = length;
		}
		private CharSequence m_data;
		private int m_length; 
		private int m_start;
		private void  initializeFields()
		{
			m_data = null;
			m_length = 0;
			m_start = 0;
		}
	}
}
