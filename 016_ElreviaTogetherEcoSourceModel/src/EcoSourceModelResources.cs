/*
 * Looks up localized strings from the calling assembly's resource provider. Any exception,
 * including a format error, yields a marker text containing the key instead.
 */
using System;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.EcoSourceModel
{
	public class EcoSourceModelResources
	{		
		//- Get resources from same assembly in which this class is contained
		public static string GetString(string Key)
		{
			try
			{
				IResProvider Provider = ResourcesAccess.ResManager.CallerResourceProvider();				
				return Provider.GetString(Key);
			}
			catch
			{
				return " ResMgr Error: " + Key;
			}
		}

		public static string GetString(string Key, string p1)
		{			
			try
			{
				IResProvider Provider = ResourcesAccess.ResManager.CallerResourceProvider();				
				// p1 fills the {0} placeholder of the looked-up string.
				return String.Format(Provider.GetString(Key), p1);
			}
			catch
			{
				return " ResMgr Error: " + Key;
			}
		}
	}
}
