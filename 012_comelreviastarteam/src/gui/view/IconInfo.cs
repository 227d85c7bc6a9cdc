using System;
namespace com.elrevia.starteam.gui.view
{
	using System;

	public class IconInfo
	{
		private System.String m_name;
		private int m_index;

		/// <summary>
		/// To be used if a single-image icon is desired
		/// </summary>
		/// <param name="name">name of the resource to get the icon from</param>
		/// <param name="index">index of the image within icon-group given by a resource</param>
		public IconInfo(System.String name, int index)
		{
			m_name = "";
			m_index = 0;
			m_name = name;
			m_index = index;
		}

		/// <summary>
		/// Used if there's no need to use multi-image icons
		/// </summary>
		/// <param name="name">Name of the resource</param>
		public IconInfo(System.String name)
		{
			// An index of -1 marks a single-image icon with no group index.
			m_name = "";
			m_index = 0;
			m_name = name;
			m_index = -1;
		}

		/// <summary>Icons resource name</summary>
		public virtual System.String getName()
		{
			return m_name;
		}

		/// <summary>Image index in icon-group given by resource</summary>
		public virtual int getIndex()
		{
			return m_index;
		}
	}
}
