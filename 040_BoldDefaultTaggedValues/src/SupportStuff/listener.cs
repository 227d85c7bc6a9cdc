/*
 * Shows trace output in a Windows Forms list box, one item per call; a write that carries a
 * category is kept only if the category is exactly "merge". Object overloads use ToString, and
 * WriteLine acts like Write.
 */
namespace SupportStuff {
	using System;
	using System.Windows.Forms;
	using Elrevia.Delphi;

	[Elrevia.Delphi.TUnitNameAttribute("SupportStuff")]
	public partial class listener: System.Diagnostics.TraceListener {
		internal System.Windows.Forms.ListBox flb;
	
		public override void Write(string msg, string category) {
			// Ordinal comparison is case-sensitive, so "Merge" is dropped.
			if (string.CompareOrdinal(category, "merge")==0) {
				Write(msg);
			}
		}
	
		public override void Write(string msg) {
			flb.Items.Add(msg);
		}
	
		public override void Write(Object o, string category) {
			Write(o.ToString(), category);
		}
	
		public override void Write(Object o) {
			Write(o.ToString());
		}
	
		public override void WriteLine(string msg, string category) {
			Write(msg, category);
		}
	
		public override void WriteLine(string msg) {
			Write(msg);
		}
	
		public override void WriteLine(Object o, string category) {
			Write(o.ToString(), category);
		}
	
		public override void WriteLine(Object o) {
			Write(o.ToString());
		}
	
		public listener(System.Windows.Forms.ListBox lb): base() {
			flb = lb;
		}
	
		static listener() {
			// Makes sure the SupportStuff unit's type initializer has run before this class is
			// used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SupportStuff.Units.SupportStuff).TypeHandle);
		}
	}
}
