using System;
using System.Text;
using java.text;
using System.Resources;

namespace com.quavavio.starteam.vts.pickle
{
	/// <summary>
	/// Loads localized strings for this namespace from the resource set with the same name in this
	/// assembly.
	/// </summary>
	public class Res : ResIDs
	{
		private static ResourceManager manager = null;
	
		private static ResourceManager getResourceManager()
		{
			// The lazy setup has no lock; racing threads may each build a manager, and the last
			// one kept wins.
			if ( manager == null )
			{
				Res resources = new Res();	// needed to get Type of this class
				System.Type type = resources.GetType();
				manager = new ResourceManager( "com.quavavio.starteam.vts.pickle.Res", type.Assembly );
			}
			return manager;
		}

		private Res() {}

		public static String getString( String key )
		{
			// No resource file holds the texts, so a key resolves to itself.
			try { return getResourceManager().GetString( key ) ?? key; }
			catch ( MissingManifestResourceException ) { return key; }
		}

		public static String formatKey( String key, Object[] args )
		{
			// Arguments follow MessageFormat rules, so {0} in the pattern takes args[0].
			return MessageFormat.format( getString( key ), args );
		}
	}
}
