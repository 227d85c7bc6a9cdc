/*
 * Defines a fixed set of horizontal alignment values. The private constructor stops others being
 * made, and ToString gives the name.
 */
using System;

using com.ms.vjsharp.lang;

using com.elrevia.starteam.gui.model;

namespace com.elrevia.starteam.gui.model {
	public class HAlign {
		public static readonly HAlign LEADING;
		public static readonly HAlign TRAILING;
		
		private System.String m_name;
		
		private HAlign(System.String name) {
			m_name = name;
		}
		
		public override System.String ToString() {
			return m_name;
		}
	}
}
