using System;
using com.ms.vjsharp.cor;

namespace com.quavavio.util
{
	/// <summary>
	/// Named settings of this workstation (its ID, whether file names are case sensitive, the
	/// touch, readonly, writable and executable command templates), kept where the platform keeps
	/// them.
	/// </summary>
	public interface WorkStationOptions
	{
		/// <summary>
		/// The option's value. An option that is not set gives null, or a WorkStationException
		/// where the store requires every option read to be defined.
		/// </summary>
		[JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
		string getOption(string option);

		[JavaThrownExceptions("1;com/quavavio/util/WorkStationException;")]
		void setOption(string option, string value);

		/// <summary>
		/// Text saying where the options are kept, for messages.
		/// </summary>
		string locationMsg();
	}
}
