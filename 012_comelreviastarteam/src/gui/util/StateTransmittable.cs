namespace com.elrevia.starteam.gui.util
{
	/// <summary>
	/// A pane that is handed the transmitter that sends state down to its children.
	/// </summary>
	public interface StateTransmittable
	{
		void setTransmitter(StateTransmitter transmitter);
		StateTransmitter getTransmitter();
	}
}
