/*
 * Singleton around a ResourceManager for the StCoreNames resources that keeps one ResourceSet per
 * culture name that loads. Each name is tried at most once. The constructor preloads every
 * language in NameUtils.ALL_LANGUAGES plus the default locale and thread cultures.
 * getSupportedLocales checks the current thread's cultures again and lists the names that loaded.
 * getString looks only in sets already cached and returns null when no value is found.
 */
namespace com.quavavio.starteam.names
{
	using System;
	
	internal class ResMan
	{
		/// <summary>
		/// Declared before RESMAN because static fields are initialized in textual order, so the
		/// name is set when RESMAN is built.
		/// </summary>
		private static System.String BASE_NAME = "StCoreNames";

		/// <summary>
		/// Culture names of the languages the names are translated to.
		/// </summary>
		internal const System.String LANG_ENGLISH = "en";
		internal const System.String LANG_JAPANESE = "ja";
		internal const System.String LANG_FRENCH = "fr";
		internal const System.String LANG_GERMAN = "de";
		internal const System.String LANG_SWEDISH = "sv";
		internal const System.String LANG_SIMPCHINESE = "zh-CN";
		internal const System.String LANG_TRADCHINESE = "zh-TW";
		internal const System.String LANG_KOREAN = "ko";
		
		/// <summary>
		/// The one instance, made when the class is first used.
		/// </summary>
		private static ResMan RESMAN = new ResMan(BASE_NAME);
		
		/// <summary>
		/// Maps a culture name to its loaded ResourceSet; names that failed to load are absent.
		/// </summary>
		private System.Resources.ResourceManager m_mgr;
		private System.Collections.Hashtable m_map;
		/// <summary>
		/// Holds every name already attempted, including failures, so a failed culture is not
		/// retried.
		/// </summary>
		private System.Collections.Hashtable m_tried;
		
		public static System.String[] getSupportedLocales()
		{
			return RESMAN.getSupportedLocalesImpl();
		}
		
		public static System.String getString(System.String id, System.String localeName)
		{
			return RESMAN.getStringImpl(id, localeName);
		}
		
		private ResMan(System.String baseName)
		{
			ResMan man = this;
			man.InitBlock();
			m_mgr = new System.Resources.ResourceManager(baseName, System.Reflection.Assembly.GetCallingAssembly());
			System.String[] names = NameUtils.ALL_LANGUAGES;
			for (int i = 0; i < names.Length; i++)
				man.cache(names[i]);
			man.cacheDefaultLocale();
		}
		
		private void  cacheDefaultLocale()
		{
			ResMan man = this;
			java.util.Locale locale = java.util.Locale.getDefault();
			// A Java-style locale such as "en_US" becomes the culture name "en-US".
			man.cache(locale.ToString().Replace('_', '-'));
			
			System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
			man.cache(thread.CurrentCulture.Name);
			man.cache(thread.CurrentUICulture.Name);
		}
		
		private void  cache(System.String locale)
		{
			if (!m_tried.ContainsKey(locale))
			{
				try
				{
					// tryParents is false, so a name such as "de-AT" is cached only if resources
					// exist for that exact culture; an unknown culture name throws and is caught
					// below.
					System.Resources.ResourceSet set = m_mgr.GetResourceSet(new System.Globalization.CultureInfo(locale), true, false);
					if (set != null)
					{
						m_map[locale] = set;
					}
				}
				catch (System.Exception)
				{
					// Not a supported language, or could not be created.
				}
				// Recorded whether loading succeeded or not.
				m_tried[locale] = java.lang.Boolean.TRUE;
			}
		}
		
		private System.String[] getSupportedLocalesImpl()
		{
			ResMan man = this;
			man.cacheDefaultLocale();
			// The order of names follows Hashtable enumeration and is not fixed.
			System.String[] names = new System.String[m_map.Count];
			int k = 0;
			System.Collections.IEnumerator eCacheKeys = m_map.Keys.GetEnumerator();
			while (eCacheKeys.MoveNext())
			{
				System.String name = (System.String) eCacheKeys.Current;
				names[k++]=name;
			}
			
			return names;
		}
		
		private System.String getStringImpl(System.String id, System.String localeName)
		{
			System.String val = null;
			// Uncached names return null here instead of being loaded; a null localeName throws
			// from the Hashtable lookup.
			System.Resources.ResourceSet set = (System.Resources.ResourceSet) m_map[localeName];
			if (set != null)
			{
				try
				{
					// A missing id gives null, and a resource that is not a string throws and is
					// caught, which also leaves null.
					val = set.GetString(id);
				}
				catch (System.Exception)
				{
					// Missing resource, don't worry about it.
				}
			}
			
			return val;
		}
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_mgr = null;
			m_map = new System.Collections.Hashtable();
			m_tried = new System.Collections.Hashtable();
		}
	}
}
