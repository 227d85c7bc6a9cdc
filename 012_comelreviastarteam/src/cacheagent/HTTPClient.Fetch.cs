namespace com.elrevia.starteam.cacheagent {
using com.ms.vjsharp.lang;

public partial class HTTPClient
{
    /// Reads the status line of a response ("HTTP/1.1 200 OK") and answers its
    /// status code, or -1 at end of stream or for a line that is not a status line.
    private int  readResponseLine()
    {
        System.String line = readLine();
        if (m_bEOF)
            return -1;
        System.String[] parts = StringImpl.trim(line).Split(' ');
        int status;
        if (parts.Length < 2 || !StringImpl.startsWith(parts[0], "HTTP/") || !int.TryParse(parts[1], out status))
            return -1;
        return status;
    }

    /// Asks the cache agent for its status; its response headers, or null when it
    /// does not answer.
    public virtual java.util.Hashtable  pingCacheAgent()
    {
        java.util.Hashtable headers = new java.util.Hashtable();
        return sendRequest("/", "", "", headers) == 200 ? headers : null;
    }

    /// Asks the cache agent for the files of one server whose public MD5s are
    /// listed (one a line) and hands each file's content to the requests waiting
    /// for it. Every part of the response names its MD5, its length and its
    /// compression; a failed request marks all its files failed.
    public virtual void  fetchMD5List(System.String serverGUID, CacheRequestList requestList, CacheClientCallback clientCallback, System.String publicMD5List)
    {
        m_serverGUID = serverGUID;
        m_requestList = requestList;
        m_clientCallback = clientCallback;
        m_publicMD5List = publicMD5List;
        java.util.Hashtable headers = new java.util.Hashtable();
        int status = sendRequest("/" + serverGUID, "", publicMD5List, headers);
        if (status != 200)
        {
            this.markAllFailed(2);
            return ;
        }
        int nItems = StringImpl.length(publicMD5List) / 34;
        for (int i = 0; i < nItems && !m_bEOF; i++)
        {
            java.util.Hashtable part = new java.util.Hashtable();
            System.String line;
            while (!m_bEOF && StringImpl.length(StringImpl.trim(line = readLine())) > 0)
            {
                int colon = StringImpl.indexOf(line, ':', 0);
                if (colon > 0)
                    part.put(StringImpl.trim(StringImpl.toLowerCase(StringImpl.substring(line, 0, colon))), StringImpl.trim(StringImpl.substring(line, colon + 1)));
            }
            System.String md5 = (System.String) part.get(CONTENT_MD5);
            System.String length = (System.String) part.get(CONTENT_LENGTH);
            System.String compression = (System.String) part.get(COMPRESSION);
            if (md5 == null || length == null)
                break;
            this.storeMD5FromResponse(long.Parse(length), md5, compression == null ? 0 : int.Parse(compression));
        }
    }
}
}
