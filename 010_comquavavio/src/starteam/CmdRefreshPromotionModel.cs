/*
 * Rebuilds a PromotionModel from the server's reply; the request is empty. The reply first gives a
 * count of the model's own property pairs, each an ID and a Variant, which are stored on the
 * model. It then gives a count of states, each with its own property pairs. The finished state
 * array is handed to the model once, at the end.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal partial class CmdRefreshPromotionModel : com.quavavio.starteam.vts.comm.CommandMacro
	{
		private PromotionModel m_model;
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdRefreshPromotionModel(PromotionModel model) 
		{
			initFields();
			m_model = model;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// Each pair is an int property ID followed by a Variant, whose data is stored on the
			// model under that ID.
			var propertyCount = cmd.readInt();
			for (var i = 0; i < propertyCount; i++)
			{
				var propertyID = cmd.readInt();
				var variant = com.quavavio.starteam.vts.pickle.Variant.read(cmd);
				((SimpleTypedResource) m_model).putByPropertyID(propertyID, variant.getData());
			}
			var stateCount = cmd.readInt();
			// The array is sized from the reply's count, and each state is created with this model
			// passed to its constructor.
			PromotionState[] promotionStates = new PromotionState[stateCount];
			for (var i = 0; i < stateCount; i++)
			{
				var promotionState = new PromotionState(m_model);
				promotionStates[i] = promotionState;
				// The same variable is reused to hold each state's own property count.
				propertyCount = cmd.readInt();
				for (var j = 0; j < propertyCount; j++)
				{
					var propertyID = cmd.readInt();
					var variant = com.quavavio.starteam.vts.pickle.Variant.read(cmd);
					((SimpleTypedResource) promotionState).putByPropertyID(propertyID, variant.getData());
				}
			}
			// States are set only after every state is read, so a read that throws midway leaves
			// the model's states as they were.
			m_model.setPromotionStates(promotionStates);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void  initFields()
		{
			this.m_model = null;
		}
	}
}
