using System;
using System.Collections;
namespace com.elrevia.starteam.gui.util
{
	using System;
	using System.Collections;
	/// <summary>	A class that by-passes the hashcode/equals methods when using a hashmap
	/// 
	/// </summary>
	public class EQMap
	{
		private System.Collections.Hashtable m_impl;
		
		public EQMap()
		{
			m_impl = new System.Collections.Hashtable();
			m_impl = new System.Collections.Hashtable();
		}
		
		public virtual void  put(System.Object key, System.Object val)
		{
			// Keys are wrapped so lookup uses reference identity, not the key's own Equals.
			m_impl[new Key(key)] = val;
		}
		
		public virtual System.Object  get(System.Object key)
		{
			// Contains is checked first, so a stored null value and an absent key both give null.
			return m_impl.Contains(new Key(key)) ? m_impl[new Key(key)] : null;
		}
		
		public virtual void  clear()
		{
			m_impl.Clear();
		}
		
		private class Key
		{
			
			private System.Object m_key;
			
			public Key(System.Object key)
			{
				m_key = null;
				m_key = key;
			}
			
			public override bool Equals(System.Object other)
			{
				if (other == null)
					return false;
				if (other is Key)
				{
					Key otherkey = (Key) other;
					// Reference comparison: two equal but distinct objects are different keys.
					return otherkey.m_key == m_key;
				}
				return false;
			}

			/// <summary>
			/// Uses the identity hash, so a key whose contents change is still found; equal-reference
			/// keys always share it, so identity lookup still works.
			/// </summary>
			public override int GetHashCode()
			{
				if (m_key == null)
					return 0;
				
				System.Object keyobj = m_key;
				if (keyobj is String)
					return ((System.String) keyobj).GetHashCode();

				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(keyobj);
			}
		}
	}
}
