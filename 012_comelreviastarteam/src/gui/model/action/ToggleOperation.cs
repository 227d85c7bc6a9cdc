/*
 * Operation base whose subclasses also report whether their toggle is on for a source.
 */
using System.Runtime.CompilerServices;

namespace com.elrevia.starteam.gui.model.action
{
	public abstract class ToggleOperation : Operation
	{
		public abstract bool isToggleOn(object source, ErrorHandler h);

		public abstract override string getID();
	}
}
