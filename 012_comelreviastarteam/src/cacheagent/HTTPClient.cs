namespace com.elrevia.starteam.cacheagent {
using System;
using java.io;
using java.util;
using java.net;
using java.security;
using java.util.zip;
using com.ms.vjsharp.lang;

/// This class implements sufficient HTTP functionality for the Cache Agent.
/// It really consists of two major components: an HTTP message builder (to
///	construct requests), and an HTTP message parser (to receive responses).
///	A peculiarity of the CA protocol is that the server's MDS list is stored
///	within the message body (which is usually not allowed in GET requests).
///	This is because (1) HTTP header storage is hash-based and doesn't allow
/// multiple values per key; (2) an indefinite number of MD5s are possible,
/// so it would be difficult to implement this List as headers anyway; and
/// (3) it makes it easy to transport the message body with something other
/// than HTTP!  A protocol change could easily replace HTTP with some other
/// protocol between the client and server!
///	
/// The HTTP functionality of this class is very specific to the CA protocol.
/// However, this class is also fairly generic internally: the read header
/// and write header methods are generic operations.  They read a block of
/// text from an input stream, and parse it into a hashtable (or similarly
/// construct a block of text given content as a hashtable).  
///
///	(a) HTTPMessage: constructs request and reads response
///	(b) reads response: Separates into two subroutines:
///	    (i) Read response envelope = read headers -> separate into three special lines
///	    (ii) Read response body = read headers -> put all in map
///	Memory efficiency is not a priority in this class; instead efficiency is based
///	on reduction of round trips to the server. 
///	
///	Security is not enforced in this class--information can be received from
///	any server, regardless of the Host: header.  We currently rely upon MD5
///	validation and request validation for security.  If returned results match
///	the requests and MD5 checking works, then the results are correct.
///	
///	Error handling is somewhat rudimentary: it is not a rich exception model--
/// just boolean results in most cases.
///	
///	No design is universal; for example, it was not considered important to
///	support killing an asynchronous request.  (Socket reads and writes do
///	not have timeouts.) 
public partial class HTTPClient
{	
    ///	Constant to indicate that a response body is given as MIME multipart
    public const  System.String BOUNDARY = "boundary";
    
    ///	Constant to indicate what type of compression the response body is using
    public const  System.String COMPRESSION = "compression";
    
    ///	Constant to indicate a legal MD5 value for the body
    public const  System.String CONTENT_MD5 = "content-md5";
    
    ///	Constant for standard MIME Content-Type header
    public const  System.String CONTENT_TYPE = "content-type";
    
    ///	Constant for standard MIME Content-Length header
    public const  System.String CONTENT_LENGTH = "content-length";
    
    ///	Constant for standard HTTP 1.1 version string
    public const  System.String HTTP11_VERSION = "HTTP/1.1";
    
    ///	Constant for standard MIME type, for multipart
    public const  System.String MULTIPART = "multipart";
    
    ///	Buffer size for receiving messages
    private const  int BUFFER_SIZE = 65536;
    
    ///	Address of the Cache Agent (IP address or DNS name)
    private System.String m_caAddress;
    
    ///	Port at which the Cache Agent is listening
    private int m_port;
    
    ///	Socket to communicate with the Cache Agent over HTTP
    private java.net.Socket m_httpSocket;

    ///	Input stream for the HTTP socket
    private java.io.InputStream m_httpIn;
    
    ///	Output stream for the HTTP socket
    private java.io.OutputStream m_httpOut;
    
    /// Writer for the HTTP socket
    private java.io.OutputStreamWriter m_outWriter;

    ///	Flag to indicate whether a premature/early EOF was received
    private bool m_bEOF;

	/// Records the content length for this response 
    private long m_contentLength;

    ///	Request log that all completion are stored to
    private CacheClientCallback m_clientCallback;
    
    ///	List of all MD5s to retrieve
    private CacheRequestList m_requestList;
    
    ///	Assembled list of all MD5s to retrieve
    private System.String m_publicMD5List;
    
    ///	MD5 of the list of MD5s stored at the server
    private System.String m_serverGUID;
    
    ///	Buffer for performing all read/write operations
    private sbyte[] m_buffer;
    
    ///	Number of files fetched by this client
    private int m_filesFetched;
    
    ///	Number of bytes fetched by this client
    private int m_bytesFetched;
    
    ///	External process spawend to be able to abort the request
    private RequestStopper m_requestStopper;
    
    /// Constructor for the HTTPClient object; based upon CacheAgent
	/// 
    /// @param caAddress
    ///	           Address (IP or DNS) name of the Cache Agent server
    /// @param caPort
    ///	           Port the Cache Agent server is listening to
    ///	
    public HTTPClient(System.String caAddress, short caPort, RequestStopper requestStopper)
    {
        m_clientCallback = null;
        m_requestList = null;
        m_publicMD5List = null;
        m_serverGUID = null;
        m_buffer = new sbyte[BUFFER_SIZE];
		m_requestStopper = null;

        // Remember the CA server information
        m_caAddress = caAddress;
        // caPort arrives as a short, so only ports up to 32767 can be given.
        m_port = caPort;

        // Statistics for this instance
        m_filesFetched = 0;
        m_bytesFetched = 0;
        m_requestStopper = requestStopper;
    }

    /// If a persistent connection is open to the CA server, then
    /// this method closes it.  
    public virtual void  closeConnection()
    {
        if (m_httpSocket == null)
            return ;
        try
        {
            m_httpSocket.close();
        }
        catch (java.io.IOException)
        {
            // Ignore
        }
        // The field is cleared even when close throws, so the next sendRequest always opens a new
        // socket.
        m_httpSocket = null;
    }

    /// Mark all MD5s as failed
    /// (assign a result code)
    /// @param 
    ///    failReason the reason the request failed
    private void  markAllFailed(int failReason)
    {
        // Get the number of MD5s
        int nItems = StringImpl.length(m_publicMD5List) / 34; 
		// Each entry in m_publicMD5List takes 34 characters: a 32-character MD5 followed by two
		// separator characters. A 102-character list gives three entries, at offsets 0, 34 and 68.
		// Setting m_bEOF at the end makes the next sendRequest close and reopen the socket instead
		// of reusing it.
		for (int i = 0; i < nItems; i++) {
			// Get the nth MD5
			System.String publicMD5 = StringImpl.substring(m_publicMD5List, (i * 34), ((i * 34) + 32));
			
			// Retrieve the vector for this MD5 (it's possible it will not exist)
			java.util.Vector requests = m_requestList.getPublicMD5Vector(publicMD5);
			
			// Retrieve all requests from this vector
			if (requests == null) {
				// Unexpected result -- skip it.
				continue;
			}
			
			// Only requests still at status 0 are moved to status 2, so a request that already
			// finished or failed keeps its result.
			for (int j = 0; j < requests.size(); j++) {
				CacheRequest curReq = (CacheRequest) requests.elementAt(j);
				
				// Assume not completed yet
				if (curReq.getStatus() == 0)
					m_requestList.setRequestStatus(curReq, 2, failReason);
			}
		}
        
        // Finished processing
        m_bEOF = true;
    }

	
	/// Mark all requests for a given public MD5 request as failed. Used when
	///	we have already aborted this request.
	///	
	/// @param 
	///    publicMD5 the md5 to abort
    /// @param 
    ///    failReason the reason the request failed
    private void  markMD5Failed(System.String publicMD5, int failReason)
    {
        // Retrieve the vector for this MD5 (it's possible it will not exist)
		java.util.Vector requests = m_requestList.getPublicMD5Vector(publicMD5);
		
		// Retrieve all requests from this vector
		if (requests == null)
		{
			return ;
		}
		
		for (int j = 0; j < requests.size(); j++)
		{
			CacheRequest curReq = (CacheRequest) requests.elementAt(j);
			
			// Assume not completed yet
			if (curReq.getStatus() == 0)
				m_requestList.setRequestStatus(curReq, 2, failReason);
		}
    }

	private void  markRequestFailed(CacheRequest request, int failReason) 
		{ m_requestList.setRequestStatus(request, 2, failReason); }

	private void  markRequestSuccess(CacheRequest request, long nTotalBytes) 
		{ m_requestList.setRequestStatus(request, 1, 0); }

    /// This method establishes a persistent HTTP connection to the
    /// CA server.  It is called from sendRequest (or indirectly via
	/// the makeRequest method).
	///	
	/// No public callers of this method are expected.
    /// @return
    ///    true or false depending upon whether an error occurred
    private bool  openConnection()
    {
        // Not yet open persistent connection
        m_httpSocket = null;
        
        // Connect to the CA server
        try
        {
            // m_httpSocket stays null if this constructor throws, so closeConnection below returns
            // without doing anything.
            m_httpSocket = new java.net.Socket(m_caAddress, m_port);
            m_httpIn = new java.io.BufferedInputStream(m_httpSocket.getInputStream());
            m_httpOut = new java.io.BufferedOutputStream(m_httpSocket.getOutputStream());
            m_outWriter = new java.io.OutputStreamWriter(m_httpOut);
            // Clearing m_bEOF here is what lets sendRequest reuse this socket on later calls.
            m_bEOF = false;
        }
        catch (java.io.IOException)
        {
            closeConnection();
            return false;
        }
        
        return true;
    }

    /// This method reads headers from a response; it is used when either
    /// the status line or headers are going to be read, but it is not
    /// used for the body.  
	///	
	/// It is called only indirectly from the sendRequest method.
	///	
	/// No public callers of this method are expected.
    /// @param fieldMap
    ///    input hashtable that will receive all fields and values
    /// @return
    ///    true if EOF state is hit, else false
    private bool  readEnvelopeFields(java.util.Hashtable fieldMap)
    {
        // Start with empty header block
        fieldMap.clear();
        
        // Read all headers in response envelope
        System.String line = readLine();
        // The loop ends at the bare CRLF line between headers and body. readLine keeps the line
        // terminator, so the test compares against "\r\n".
        while (!m_bEOF && !StringImpl.equals(line, "\r\n"))
        {
            // Parse next field--status (first) line has exception
            System.String tag, value;
            int colon = StringImpl.indexOf(line, ':', 0);
            if (colon == - 1)
            {
                // e.g., "HTTP/1.1 200" does not have header name before colon
                tag = StringImpl.trim(StringImpl.toLowerCase(line));
                value = "";
            }
            else
            {
                tag = StringImpl.trim(StringImpl.toLowerCase(StringImpl.substring(line, 0, (colon) - (0))));
                // The loop below reads ahead. A line starting with a space or tab is folded into
                // this value, and any other line is left in line for the next outer pass.
                value = StringImpl.trim(StringImpl.substring(line, (colon + 1)));
            }
            
            // Read the next line (possibly multiple)
            while (!m_bEOF && StringImpl.length(line = readLine()) > 0)
                // If not a continuation, handle it next loop interation
                if (StringImpl.charAt(line, 0) == ' ' || StringImpl.charAt(line, 0) == '\t')
                    value += StringImpl.trim(line);
                else
                    break;
            
            // Finished accumulating value for this tag
            fieldMap.put(tag, value);
        }
        // A repeated header name keeps only the value stored last, because put replaces it. True
        // here means the stream ended before the blank line.
        return m_bEOF;
    }

    	/// This method reads headers from a response; it is used when
		/// the response body headers are going to be read.  It only
		///	differs from readEnvelopeFields in that it respects content-length.
		///	In this case, reading would block if we didn't have this
		///	restriction.  Also, here we abort as soon as we fail to
		///	get a header within the content length.
		///	
		///	No public callers are expected.
		/// @param fieldMap 
		///    Input hashtable that will receive all fields and values
		/// @return 
		///    true if EOF state is hit, else false
		///	
		private bool  readBodyFields(java.util.Hashtable fieldMap)
		{
			// Start with empty header block
			fieldMap.clear();
			
			// Read all headers in response envelope
			while (!m_bEOF && m_contentLength > 0)
			{
				// Parse next field--status (first) line has exception
				System.String line = readLineMax();
				System.String tag, value;
				// Every byte read here has already been subtracted from m_contentLength, so this
				// loop cannot read into the next response. A blank line does not stop it: it is
				// stored under an empty key, and reading goes on until the length is used up.
				int colon = StringImpl.indexOf(line, ':', 0);
				if (colon == - 1)
				{
					// e.g., "HTTP/1.1 200" does not have header name before colon
					tag = StringImpl.trim(StringImpl.toLowerCase(line));
					value = "";
				}
				else
				{
					tag = StringImpl.trim(StringImpl.toLowerCase(StringImpl.substring(line, 0, (colon) - (0))));
					value = StringImpl.trim(StringImpl.substring(line, (colon + 1)));
				}
				
				fieldMap.put(tag, value);
			}
			return m_bEOF;
		}



    /// This method is a replacement of the old readEnvelopeFields method; this
    /// method returns a single line of text from the HTTP socket.  It assumes that
    /// headers lines are terminated with CRLF, which are read into input.
    /// @return
    ///    The line of input read from the socket
    private System.String  readLine()
    {
        // Buffer this response line as bytes are read
        java.lang.StringBuffer respLine = new java.lang.StringBuffer();
        
        // Read bytes until LF or EOF encountered
        int nextByte = 0;

		// Must stop at CRLF every time (we are line oriented)
        do 
        {
            // Read the next byte (no buffering)
            try
            {
                // This single-byte read is served from the BufferedInputStream wrapped around the
                // socket.
                nextByte = m_httpIn.read();
                if (nextByte == - 1)
                    m_bEOF = true;
            }
            catch (java.io.IOException)
            {
                m_bEOF = true;
            }
            
            // Each byte becomes one char with the same code, with no charset decoding. The
            // returned line keeps its CR and LF, and a line cut off by end of stream comes back
            // without them.
            if (!m_bEOF)
                respLine.append((char)nextByte);
        }
		while (!m_bEOF && nextByte != 10);
		
        return respLine.ToString();
    }

	/// This method is used to read to the end of the line, but don't exceed 
	///	the content-length that has been specified for the response body.
	///	This method is used by readBodyFields, the version that is called
	///	after we've started reading a body for a response.
	///	
	/// @return 
	///    The line of input read from the socket
	///	
	private System.String  readLineMax()
	{
		// Buffer this response line as bytes are read
		java.lang.StringBuffer respLine = new java.lang.StringBuffer();
		
		// Read bytes until LF or EOF encountered
		int nextByte = 0; 
		// Stops at LF, at end of stream, or when m_contentLength reaches zero. In the last case
		// the returned line may lack its LF.
		while (!m_bEOF && (m_contentLength > 0 && nextByte != 10))
		{
			// Read the next byte (no buffering)
			try
			{
				nextByte = m_httpIn.read();
				if (nextByte == - 1)
					m_bEOF = true;
			}
			catch (java.io.IOException)
			{
				m_bEOF = true;
			}
			
			if (!m_bEOF)
			{
				respLine.append((char)nextByte);
				// Decrementing per byte keeps m_contentLength equal to the body bytes still
				// unread.
				m_contentLength--;
			}
		}
		
		return respLine.ToString();
	}



    /// This method sends an HTTP/1.1 request to the server.  It is used only
    /// indirectly the CacheClient->storeRequestGroups method.
    /// 
    /// It also uses readEnvelopeFields to read the response for the request
    /// message.  (All messages that can be generated by the HTTPClient have
    /// response bodies that are undesirable pieces (only responses that we can
    /// process are MDSs)).  The body of the response is not read from the
    /// socket in this method; instead, this method delegates that responsibility
    /// to the parseResponse method.  The response headers that were read are
    /// returned in the respHeaders hashtable.
    /// @param reqURI
    ///    request URI
    /// @param reqHeaders
    ///    request headers
    /// @param reqBody
    ///    artificial body for the request (used only for public MD5s, as is CAP specific)
    /// @param respHeaders
    ///    result headers
    /// @return
    ///    -1 for error, or an int for the status sent back in the response line
    public virtual int  sendRequest(System.String reqURI, System.String reqHeaders, System.String reqBody, java.util.Hashtable respHeaders)
    {
        // If socket is closed at remote side, recycle, but don't try twice
        if (m_httpSocket != null && m_bEOF)
            closeConnection();

        // Ensure a connected socket
        bool alreadyOpen = false;
        // alreadyOpen is true only when this call opened the socket itself. A failure on such a
        // fresh connection is returned, not retried.
        if (m_httpSocket == null)
        {
            if (!openConnection())
                return -1;
            alreadyOpen = true;
        }
        
        // Connection is at least open; assemble request
        java.lang.StringBuffer reqBuffer = new java.lang.StringBuffer();
        // The request text is kept in reqBuffer so it can be written again unchanged after a
        // reconnect.
        reqBuffer.append("GET " + reqURI + " HTTP/1.1\r\n");
        reqBuffer.append("Host: " + m_caAddress + ":" + m_port + "\r\n");
        reqBuffer.append("Connection: Keep-Alive\r\n");
        // Content-Length is the character count of reqBody as handed to m_outWriter.
        reqBuffer.append("Content-Length: " + StringImpl.length(reqBody) + "\r\n");
        // reqHeaders must supply whole lines, each ending in CRLF, because the blank line that
        // closes the header block follows directly.
        reqBuffer.append(reqHeaders);
        reqBuffer.append("\r\n");
        
        try
        {
            m_outWriter.write(reqBuffer.ToString());
            if (StringImpl.length(reqBody) > 0) // some messages don't have a body
                m_outWriter.write(reqBody);
            m_outWriter.flush();
        }
        catch (java.io.IOException)
        {
            // A failed write on a reused connection is treated like a server close and leads to
            // one reconnect below.
            m_bEOF = true; // will attempt to resend request if we already haven't
        }

        // Read response items until response envelope is read
        int respStatus = -1;
        if (!m_bEOF)
		{
			respStatus = readResponseLine();
		}

        // The kept-alive connection was closed by the server--reopen it and try again
        if (m_bEOF && !alreadyOpen)
        {
            // The retry happens once, and only when a kept-alive connection from an earlier call
            // turned out to be dead.
            closeConnection();
            
            if (!openConnection())
                return -1;
            
            // Once connection opened, copy in request again
            try
            {
				m_outWriter.write(reqBuffer.ToString());
				if (StringImpl.length(reqBody) > 0) // some messages don't have a body
					m_outWriter.write(reqBody);
            	m_outWriter.flush();
            }
            catch (java.io.IOException e)
            {
                CacheClient.log("Socket write failed: " + e);
                m_bEOF = true;
                return -1;
            }
            
            respStatus = readResponseLine();
        }
        
        // output the rest of the status lines
        if (respStatus == -1 || readEnvelopeFields(respHeaders))
        {
            // Setting m_bEOF makes the next call drop this socket, since the read position within
            // the response is unknown.
            m_bEOF = true;
            return -1; // some kind of error; request can't be fulfilled for some reason
        }
        
        // All fields in HTTP headers have been read (but not body)
        return respStatus;
    }

	/// This method is used to retrieve the requested MD5
	///	response body from the CA server.  This is the
	///	single most complicated method in this class.
	///	
	/// @param MD5 
	///    MD5 to store
	///    
	///	No public callers are expected
	///	
	private void  storeMD5FromResponse(long contentLength, System.String publicMD5, int compression)
	{
		// Retrieve the vector for this MD5
		java.util.Vector requests = m_requestList.getPublicMD5Vector(publicMD5);
		
		// Should never be null!
		if (requests == null)
		{
			CacheClient.log("Unexpected MD5 received: " + publicMD5);
			// markAllFailed fails every pending request in the batch, not only this MD5, and sets
			// m_bEOF. The response body is left unread on the socket here, so the connection must
			// not be reused.
			this.markAllFailed(3);
			return ;
		}

		// Get the number of request receivers for this file-- all these
		// are associated with the same MD5, so request content should
		//	be going to all of them.
		int nReceivers = requests.size();
		// One slot per request sharing this MD5. A null slot means the receiver could not start,
		// and every later write, finish and abort skips it.
		CacheClientReceiver[] receivers = new CacheClientReceiver[nReceivers];
		CacheRequest curRequest = null;

		// Get a callback object for each request
		for (int i = 0; i < nReceivers; i++)
		{
			// First, retrieve the list of requests
			curRequest = (CacheRequest) requests.elementAt(i);
			
			// Next, start a request
			receivers[i] = m_clientCallback.startRequest(curRequest);

			// Mark as failed if failed
			if (receivers[i] == null)
				this.markRequestFailed(curRequest, 3);
		}


		//	The body of the response is delivered as an encrypted chunked stream
		//	It will be encrypted with this key, so we create a decryption stream.
		EncryptedChunkStream encReader = new EncryptedChunkStream(m_httpIn, curRequest.getRawMD5().getData(), contentLength);
		// The key is taken from curRequest, the last request in the vector; every entry shares
		// this public MD5. reader stays the decrypted stream itself unless compression is greater
		// than zero.
		java.io.InputStream reader = encReader;
		
		// Read until zero bytes are returned
		bool abortConnection = false;
		
		if (compression > 0)
		{
			try 
			{
				// GZIPInputStream reads the gzip header in its constructor, so a truncated body
				// can already throw here.
				reader = new java.util.zip.GZIPInputStream(encReader);
			}
			catch (java.io.IOException)
			{
				CacheClient.log("Unexpected EOF receiving content for MD5: " + publicMD5);
				abortConnection = true;
			}
		}		

		bool eof = false;
		while (!eof && !abortConnection)
		{
			int offset = 0;
			// Each pass fills the whole 64 KiB m_buffer before handing it on, except for the last
			// partial chunk at end of stream.
			int length = m_buffer.Length;
			int r = 0; // assume chunk is zero, so we can properly handle exceptions
			
			try 
			{
				while (!eof && length > 0)
				{  
					r = reader.read(m_buffer, offset, length);
					
					if (r > 0)
					{
						length -= r;
						offset += r;
					}
					else
					{
						// A read of zero or -1 ends the body. If the encrypted stream still
						// reports available bytes, the decompressor stopped before the body was
						// used up, and the whole batch is failed.
						eof = true;
						if (encReader.available() > 0)
						{
							CacheClient.log("Compresser malfunction; aborting requests");
							abortConnection = true;
						}
					}
				}
			}
			catch (java.io.IOException)
			{
				// Bytes already placed in m_buffer during this pass are dropped, because the
				// hand-off below requires that no abort occurred.
				abortConnection = true;
			}
			
			if (!abortConnection && offset > 0)
			{
				// Pass this chunk off to all request receivers
				for (int j = 0; j < nReceivers; j++)
				{
					// offset is the count of filled bytes at this point. A receiver whose write
					// fails is aborted and failed alone; the other receivers keep getting data.
					if (receivers[j] != null && !receivers[j].write(m_buffer, offset))
					{
						receivers[j].abort();
						receivers[j] = null;
						
						// Retrieve the vector for this request
						curRequest = (CacheRequest) requests.elementAt(j);
						
						this.markRequestFailed(curRequest, 3);
					}
				}
			}
		}
		
		// Finished reading content from connection
		try
		{
			// With compression, closing the GZIPInputStream also closes encReader.
			reader.close();
		}
		catch (java.io.IOException)
		{
		}
		
		if (abortConnection)
		{
			CacheClient.log("Unexpected EOF receiving content for MD5: " + publicMD5);
			for (int j = 0; j < nReceivers; j++)
			{
				if (receivers[j] != null)
				{
					receivers[j].abort();
					receivers[j] = null;
				}
			}
			// Receivers nulled earlier were already failed. markAllFailed changes only requests
			// still at status 0, so those results stay as they are.
			this.markAllFailed(3);
			return ;
		}

		// Push the content out to any requests for updating
		// Also run the completion routine for this MD5
		m_filesFetched++;
		// This counts contentLength, the encoded length on the wire, not the decompressed size.
		m_bytesFetched += (int)contentLength;
		
		// Finish content transfer and close the context
		for (int j = 0; j < nReceivers; j++)
		{
			// Only receivers that survived every write are finished and marked successful.
			if (receivers[j] != null)
			{
				// Mark this receiver as complete and send it to the callback
				// to finish processing
				receivers[j].finish();
				
				// Mark this request as successful
				curRequest = (CacheRequest) requests.elementAt(j);
				this.markRequestSuccess(curRequest, contentLength);
			}
		}
	}
}
}
