using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;

namespace com.quavavio.starteam
{
    /// <summary>
    /// The streaming side of the checkout command: the request goes out on the first read; the
    /// reply is the content mode (an int, CheckoutRequest.CONTENTS or GZIPCOMPRESSEDCONTENTS), the
    /// keyword values, revisions and user and view names when the request asked for keywords, the
    /// file body as a chunk stream, then the trailer that finish() reads.
    /// </summary>
    internal partial class CmdCheckOutInputStream
    {
        private void initialize()
        {
            m_Cmd = null;
            m_fileStream = null;
            m_Started = false;
            m_Done = false;
            // With keywords the command starts at once: the keyword values and history come before
            // the body, and the stream's reader expands with them.
            if (m_Request.getGetKeywords())
            {
                start();
            }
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
                m_history = new vts.pickle.ItemRevision[m_Cmd.readInt()];
                for (int i = 0; i < m_history.Length; i++)
                {
                    m_history[i] = vts.pickle.ItemRevision.read(m_Cmd);
                }
                m_userMap = readNames(m_Cmd);
                m_viewMap = readNames(m_Cmd);
            }
            m_fileStream = m_Cmd.getChunkStream();
        }

        /// <summary>The user or view names keywords name, as ids then names.</summary>
        private static java.util.Hashtable readNames(Command cmd)
        {
            int[] ids = cmd.readIntArray();
            string[] names = cmd.readStringArray();
            java.util.Hashtable map = new java.util.Hashtable();
            for (int i = 0; i < ids.Length; i++)
            {
                map.put(new java.lang.Integer(ids[i]), names[i]);
            }
            return map;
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
