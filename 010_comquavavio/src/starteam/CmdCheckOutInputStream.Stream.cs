using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
    /// <summary>
    /// The streaming side of the checkout command: the request goes out on the first read; the
    /// reply is the content mode (an int, CheckoutRequest.CONTENTS or GZIPCOMPRESSEDCONTENTS), the
    /// keyword values when the request asked for them, the file body as a chunk stream, then the
    /// trailer that finish() reads.
    /// </summary>
    internal partial class CmdCheckOutInputStream
    {
        private void initialize()
        {
            m_Cmd = null;
            m_fileStream = null;
            m_Started = false;
            m_Done = false;
        }

        private void start()
        {
            m_Started = true;
            // The caller releases the connection (commandNotInUse) once the stream is done.
            m_conn.usingCommand(GetType().Name);
            m_Cmd = prepare(m_conn, m_auth, m_viewState, m_target);
            push(m_Cmd);
            m_conn.execCommand(m_Cmd);
            int mode = m_Cmd.readInt();
            if (mode == CheckoutRequest.GZIPCOMPRESSEDCONTENTS)
            {
                m_Cmd.setHasGZIPContents(true);
            }
            if (m_Request.getGetKeywords())
            {
                m_keywordValues = KeywordValues.read(m_Cmd);
            }
            m_fileStream = m_Cmd.getChunkStream();
        }

        /// <summary>
        /// Reads the file body; at its end the trailer is read and the command terminated, and -1
        /// is returned from then on.
        /// </summary>
        internal virtual int read(sbyte[] b, int off, int len)
        {
            if (m_Done)
            {
                return -1;
            }
            try
            {
                if (!m_Started)
                {
                    start();
                }
                int n = m_fileStream.read(b, off, len);
                if (n == -1)
                {
                    m_Done = true;
                    finish();
                }
                return n;
            }
            catch (java.io.IOException e)
            {
                m_Done = true;
                if (m_Cmd != null)
                {
                    m_Cmd.onError(e);
                }
                m_conn.onCommandException(e);
                throw e;
            }
        }
    }
}
