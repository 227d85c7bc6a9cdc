/*
 * Unchecked exception that can carry the Item it concerns. getItem returns null unless the
 * message-and-item constructor was used.
 */
using System.ComponentModel;
using java.lang;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam {
	public partial class DisembodiedItemException : RuntimeException {
		public DisembodiedItemException() {
			initFields();
		}

		public DisembodiedItemException(string message) : base(message) {
			initFields();
		}

		public DisembodiedItemException(string message, Item disembodiedItem) : base(message) {
			initFields();
			m_item = disembodiedItem;
		}

		public virtual Item getItem() {
			return m_item;
		}

		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields() {
			m_item = null;
		}
	}
}
