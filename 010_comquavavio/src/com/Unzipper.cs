using com.ms.vjsharp.cor;
using java.util.zip;

namespace com
{
	namespace quavavio
	{
		namespace starteam
		{
			namespace vts
			{
				namespace comm
				{
					/// <summary>  An unzip handler for decompressing single blocks of data </summary>
					[JavaFlags(0x20)] public class Unzipper
					{
						/// <summary>
						/// Created with header support (nowrap false), so input must be
						/// zlib-wrapped data.
						/// </summary>
						[JavaFlags(0x12)] private Inflater m_Inflater;
						
						public Unzipper():base()
						{
							m_Inflater = new Inflater(false);
						}

						public virtual void  reset()
						{
							m_Inflater.reset();
						}
						
						public virtual bool isInputNeeded()
						{
							return m_Inflater.needsInput();
						}
						
						public virtual bool isFinished()
						{
							return m_Inflater.finished();
						}
						
						public virtual int getTotalBytesOut()
						{
							// Returns the count of compressed bytes read, not bytes produced,
							// despite the name.
							return m_Inflater.getTotalIn();
						}
						
						public virtual void  setInput(sbyte[] bytes, int start, int len)
						{
							m_Inflater.setInput(bytes, start, len);
						}
						
						/// <summary> The unzip function; returns the number of bytes decompressed.</summary>
						/// <param name="bytes">The buffer to decompress.
						/// </param>
						/// <param name="start">The offset where the start of the buffer lies.
						/// </param>
						/// <param name="len">The total length of the buffer to unzip.  Any remainder will be 
						/// discarded.
						/// </param>
						/// <returns> The number of bytes decompressed.
						/// </returns>
						/// <since> StarTeam 5.0
						/// </since>
						public virtual int unzip(sbyte[] bytes, int start, int len)
						{
							try
							{
								return m_Inflater.inflate(bytes, start, len);
							}
							catch (DataFormatException e)
							{
								// Corrupt input surfaces as an unchecked SDK exception.
								throw new SDKRuntimeException(Res.getString(ResIDs.DATAFORMATEXCEPTION_OCCURRED), e);
							}
						}
					}
				}
			}
		}
	}
}
