namespace com.quavavio.starteam
{
	using java.io;
	using java.util;

	/// <summary>
	/// Default implemention of the ServerList Reader and Writer.
	/// Maintains compatibility with the original 4.1 File layout.
	/// </summary>
	internal class BinaryServerList : IServerList
	{
		/// <summary>Construct this BinaryServerList</summary>
		internal BinaryServerList()
		{
		}

		// IServerList Implementation
		public virtual ServerInfo[] load(java.io.File file)
		{
			InputStream input = null;	
			ServerInfo[] data = null;

			try
			{
				input = new BufferedInputStream( new FileInputStream(file) );

				// Read in all the servers
				int		serverCount;
				// The file layout is a server count followed by that many records. This must stay
				// in step with save(). A negative count makes the array creation throw.
				serverCount = ServerInfo.readInt(input);

				// Initialize the array
				int i;
				data = new ServerInfo[serverCount];

				for (i = 0; i < serverCount; i++)
				{
					ServerInfo	server;

					server = ServerInfo.read(input);
					data[i] = server;
				}
			
				// There should be zero data left!
				int check;
				// Any byte after the last record marks the file as malformed, and nothing is
				// returned.
				check = input.read();
				
				if (check != -1)
					throw new IOException(Res.getString( ResIDs.SERVER_LIST_FILE_HAS_EXTRA_DATA ));
			}
			finally
			{
				if ( input != null )
					input.close();
			}

			return data;
		}

		// IServerList Implementation
		public virtual void save(ServerInfo[] servers, java.io.File file)
		{
			OutputStream output = null;
			
			try
			{
				output = new BufferedOutputStream( new FileOutputStream(file) );
			
				// Writes the count first and the records in array order, which is the layout
				// load() expects. A null entry in the array would throw partway through writing.
				ServerInfo.writeInt(servers.Length, output);

				for (int i = 0; i < servers.Length; i++)
					servers[i].writeGuts(output);
			}
			finally
			{
				if ( output != null )
					output.close();
			}
		}
	}
}
