/*
 * Gives each model object a Hashtable for arbitrary caller data, created on its first access.
 */
using System.Collections;

namespace Elrevia.Together.EcoSourceModel
{

	public class EcoObject
	{
		private Hashtable userData;
		
		public System.Collections.Hashtable UserData
		{
			get 
			{
				if (userData == null)
				{
					userData = new System.Collections.Hashtable();
				}
				return userData;
			}
		}
	}
}
