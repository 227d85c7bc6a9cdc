/*
 * Downloads a server log into a file stream supplied by the caller. The constructor records
 * whether the server is localized and converts the caller's log mode into the form that server
 * expects, using getNewLogMode. push sends the log type, then the locale info only for localized
 * servers, then the mode. pop follows the same split: it reads a locale and a chunk stream on
 * localized servers, or a plain stream otherwise, and flushes the output in both cases.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
	/// <summary>
/// Summary description for CmdGetLog.
/// </summary>
[JavaFlags(32)]
internal class CmdGetLog : CmdMacroServerCommand
{
	private int m_nLogType;
	private int m_nLogMode;
	private int m_localeInfo;
	private java.io.FileOutputStream m_out;
	private java.util.Locale m_serverLocale;
	
	[JavaFlags(18)]
	private CommandRoute m_route;
	public const int LOG_MODE_ALL = 0;
	public const int LOG_MODE_ERRORS = 1;
	public const int LOG_ALL = 65535;
	public const int LOG_MESSAGES = 4097;
	public const int LOG_WARNINGS = 4098;
	public const int LOG_EXCEPTIONS = 4100;
	public const int LOG_ASSERTIONS = 4104;
	private bool m_bServerLocalized;
	public virtual java.util.Locale getServerLocale()
	{
		return m_serverLocale;
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	[JavaFlags(32770)]
	private void initFields()
	{
	m_nLogType = 0;
		m_nLogMode = 0;
		m_localeInfo = 0;
		m_out = null;
		m_serverLocale = null;
		m_bServerLocalized = false;
		m_route = new CommandRoute(m_commandRouteFlag, 0, 2046, "SRVR_CMD_GET_LOG");
	}

	public CmdGetLog(Server server, int logType, int localeInfo, int logMode, java.io.FileOutputStream @out) : base(server, 1)
	{
		initFields();
		// This must be set before getNewLogMode runs two lines below, because the conversion
		// depends on it.
		m_bServerLocalized = server.getSupportedFeatures().isServerLocalized();
		m_nLogType = logType;
		m_nLogMode = getNewLogMode(logMode);
		m_localeInfo = localeInfo;
		m_out = @out;
	}

	[JavaFlags(4)]
	protected internal override bool isRetrySupported()
	{
		// Retry follows the base rule for edit commands rather than always being allowed.
		return base.isRetrySupportedForEditCommand();
	}

	private int getNewLogMode(int logMode)
	{
		// On localized servers the result is a 4-bit mask. Mode 0 maps to 15, mode 1 maps to 12,
		// and other values below 4097 pass through unchanged. LOG_ALL becomes 15, and LOG_* flags
		// are reduced to their low four bits. For example, LOG_WARNINGS (4098) gives 2, and
		// LOG_MESSAGES plus LOG_WARNINGS (4099) gives 1 | 2 = 3.
		if (m_bServerLocalized)
		{
			if (logMode == 0)
				return 15;
			if (logMode == 1)
				return 12;
			if (logMode < 4097)
				return logMode;
			int logmode = 0;
			if (logMode == 65535)
			{
				logmode |= 15;
			}
			else
			{
				int logmodeBits = (15 & logMode);
				if ((logmodeBits & 4097) != 0)
					logmode |= 1;
				if ((logmodeBits & 4098) != 0)
					logmode |= 2;
				if ((logmodeBits & 4100) != 0)
					logmode |= 4;
				if ((logmodeBits & 4104) != 0)
					logmode |= 8;
			}
			return logmode;
		}
		// On servers that are not localized, only 1 survives, and every other mode, including the
		// LOG_* flags, becomes 0.
		if (logMode == 1)
			return 1;
		return 0;
	}

	[JavaFlags(4)]
	[JavaThrownExceptions("1;java/io/IOException;")]
	protected internal override void push(Command cmd)
	{
		cmd.writeInt(m_nLogType);
		// The locale int is sent only to localized servers, between type and mode; pop must read
		// the reply shape that matches.
		if (m_bServerLocalized)
		{
			cmd.writeInt(m_localeInfo);
		}
		cmd.writeInt(m_nLogMode);
	}

	[JavaThrownExceptions("1;java/io/IOException;")]
	[JavaFlags(4)]
	protected internal override void pop(Command cmd)
	{
		if (m_bServerLocalized)
		{
			m_serverLocale = cmd.readLocale();
			java.io.InputStream input = cmd.getChunkStream();
			// Copies the chunked log body in 2048-byte blocks. The caller still owns m_out, and
			// this class flushes it but does not close it.
			StreamUtils.bufferedTransfer(input, m_out, 2048);
			m_out.flush();
		}
		else
		{
			cmd.readStream(m_out);
			m_out.flush();
		}
	}

	[JavaFlags(4)]
	internal override CommandRoute getCommandRoute()
	{
		return m_route;
	}
}
}
