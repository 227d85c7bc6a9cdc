/*
 * Supplies the application's fixed display name as a constant, through a static getter.
 */
using System;
namespace com.elrevia.starteam.gui.view
{
	using System;
	
	using com.quavavio.util;
	public class ApplicationName
	{
		private const System.String m_name = "StarTeam";
		
		public static System.String getName()
		{
			return m_name;
		}
	}
}
