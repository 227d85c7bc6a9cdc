/*
 * Buffers outgoing command data in a 65536-byte array, optionally compressing it through a Zipper
 * and encrypting each block, then writes every block to the output stream as a 16-byte header of
 * four ints followed by the payload. Callers push bytes with write; each time the buffer fills,
 * sendPacket emits it and rewinds m_nBufPos to 0. close drains whatever the compressor still holds
 * and sends a last packet flagged end-of-data. m_nBufPos, the zipper state and the scratch arrays
 * are shared by all these methods; reset and setCompaction rewind parts of that state.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using java.io;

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
					/// <summary>  A SendCommandFile buffers outgoing data and send the data in blocks to the server.</summary>
					[JavaFlags(0x20)] public class SendCommandFile : starteam.vts.comm.CommandFile
					{
						/// <summary>
						/// Clears the inherited state, then drops any bytes still buffered without
						/// sending them.
						/// </summary>
						internal override void  reset()
						{
							base.reset();
							
							m_nBufPos = 0;
						}
						
						private sbyte[] m_aBuf;
						private Zipper m_zipper;
						private OutputStream m_outputStream;
						private starteam.vts.comm.PacketHeader m_header;
						private sbyte[] m_tmp;
						
						/// <summary>  Sends the data in the buffer. </summary>
						[JavaThrownExceptions("1;java/io/IOException;")]
						protected internal void  sendPacket(int nFlags)
						{
							// packetSize and dataSize both start as the buffered length. Only
							// packetSize can change afterwards, when encryptPacket replaces it
							// with the cipher's output size, so dataSize keeps the length before
							// encryption.
							m_header.m_signature = starteam.vts.comm.PacketHeader.ST_PACKET_SIGNATURE;
							m_header.m_packetSize = m_nBufPos;
							m_header.m_dataSize = m_nBufPos;
							m_header.m_flags = nFlags;
							// A packet sent with the exception flag is marked neither compacted
							// nor encrypted, and its bytes go out exactly as buffered.
							if (m_bException)
								m_header.setException();
							
							if (isCompressionOn() && !m_bException)
								m_header.setCompacted();
							if (!m_bException)
							// Assure that the header is encrypted last
								encryptPacket(m_aBuf, m_header);
							
							// Send the header
							writePacketHeader(m_header);
							
							// Send the data
							m_outputStream.write(m_aBuf, 0, m_header.m_packetSize);
							
							// Reports the payload size as written, after any encryption, to the
							// command. It then rewinds the buffer so the next write fills it from
							// offset 0.
							m_cmd.wrote(m_header.m_packetSize);
							
							m_nBufPos = 0;
						}
						
						/// <exception cref="java.io.IOException">Description of the Exception</exception>
						[JavaFlags(0x10)] internal void  writeInt(int nVal)
						{
							com.quavavio.util.ByteOrder.writeInt(m_tmp, nVal);
							m_outputStream.write(m_tmp, 0, 4);
						}
						
						/// <exception cref="java.io.IOException">Description of the Exception</exception>
						[JavaFlags(0x12)] private void  writePacketHeader(starteam.vts.comm.PacketHeader aHdr)
						{
							// Writes the four header ints in this order: signature, packet size,
							// data size, flags. Each one passes through the shared 4-byte m_tmp
							// array.
							writeInt(aHdr.m_signature);
							writeInt(aHdr.m_packetSize);
							writeInt(aHdr.m_dataSize);
							writeInt(aHdr.m_flags);
						}
						
						/// <summary>  Resets the buffer </summary>
						[JavaFlags(0x14)] protected internal void  dumpPacket()
						{
							m_nBufPos = 0;
						}
						
						[JavaFlags(0x14)] protected internal void  encryptPacket(sbyte[] aPacketData, starteam.vts.comm.PacketHeader aPacketHeader)
						{
							// An empty packet, such as an end-of-data packet with nothing
							// buffered, stays unencrypted and keeps size 0.
							if (aPacketHeader.m_packetSize == 0)
								return ;
							
							if (m_aCipher == null)
								return ;
							
							
							// The cipher works on m_aBuf itself and returns the new size, with the
							// full 65536-byte capacity available. getFreeByteCount holds back
							// m_nCipherBlockLen bytes of that capacity from data.
							int nPktSize = m_aCipher.encrypt(aPacketData, aPacketHeader.m_packetSize, 65536);
							
							aPacketHeader.m_packetSize = nPktSize;
							aPacketHeader.setEncrypted();
						}
						
						/// <summary>  Returns the number of bytes which can be added to the buffer </summary>
						[JavaFlags(0x14)] protected internal int getFreeByteCount()
						{
							// Example: with a 16-byte cipher block and 65000 bytes buffered, 65536
							// - 16 - 65000 = 520 bytes are free. The buffer counts as full when
							// this reaches 0.
							if (m_nCipherBlockLen + m_nBufPos > 65536)
								com.quavavio.util.Assert.internalError("SendCommandFile.getFreeByteCount(), m_nCipherBlockLen=" + m_nCipherBlockLen + ", m_nBufPos=" + m_nBufPos);
							
							return 65536 - m_nCipherBlockLen - m_nBufPos;
						}
						
						/// <summary>  Constructor for the SendCommandFile object </summary>
						[JavaFlags(0)] internal SendCommandFile(starteam.vts.comm.Command cmd, OutputStream @out)
						{
							initializeFields();
							m_cmd = cmd;
							m_outputStream = @out;
						}
						
						[JavaFlags(0)] internal override void  setCompaction(int level)
						{
							base.setCompaction(level);
							
							// Restarts the compressor whenever the compression level is set.
							m_zipper.reset();
						}
						
						[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8000 | 0x2)] private void  initializeFields()
						{
							m_cmd = null;
							m_nBufPos = 0;
							m_aBuf = new sbyte[65536];
							m_zipper = new Zipper();
							m_outputStream = null;
							m_header = new starteam.vts.comm.PacketHeader();
							m_tmp = new sbyte[4];
							m_tmp2 = new int[1];
							m_tmpResult = new int[2];
						}
						
						[JavaFlags(0)] internal virtual bool moreToFlush()
						{
							// Stays true while compression is on and the zipper has not produced
							// its final output. With compression off, nothing is held back, so
							// flushing stops at once.
							return compressingData() && !m_zipper.isFinished();
						}
						
						/// <summary>
						/// result[0] receives the source bytes consumed and result[1] the bytes
						/// placed into pDest. When compressing, the zipper reads the input given
						/// earlier by prepareToSend, not pSource, and consumption is measured as
						/// the rise in getTotalBytesIn. Otherwise min(nCount, destLen) bytes are
						/// copied; for example, 5000 bytes with 1200 free gives 1200 and 1200.
						/// </summary>
						private void  processSendData(sbyte[] pSource, int srcPos, int nCount, sbyte[] pDest, int destPos, int destLen, int[] result)
						{
							int nNumBytesAdded = 0;
							int nNumBytesRemoved = 0;
							
							if (compressingData())
							{
								int totalInBefore = m_zipper.getTotalBytesIn();
								
								nNumBytesRemoved = m_zipper.zip(pDest, destPos, destLen);
								nNumBytesAdded = (int) (m_zipper.getTotalBytesIn() - totalInBefore);
							}
							
							// Don't need to compress (store as is)
							else
							{
								if (nCount > destLen)
									nCount = destLen;
								
								java.lang.System.arraycopy(pSource, srcPos, pDest, destPos, nCount);
								nNumBytesAdded = nCount;
								nNumBytesRemoved = nCount;
							}
							
							result[0] = nNumBytesAdded;
							result[1] = nNumBytesRemoved;
						}
						
						private void  flushData(sbyte[] pDst, int[] nDstPos, int nDstLen)
						{
							int nNumBytesAdded = 0;
							int nNumBytesRemoved = 0;
							
							if (compressingData())
							{
								int totalInBefore = m_zipper.getTotalBytesIn();
								
								// The compressed output advances the caller's position through the
								// one-element nDstPos array.
								nNumBytesAdded = m_zipper.zip(pDst, nDstPos[0], nDstLen);
								nNumBytesRemoved = (int) (m_zipper.getTotalBytesIn() - totalInBefore);
								nDstPos[0] += nNumBytesAdded;
							}
						}
						
						private void  prepareToSend(sbyte[] lpBuf, int pos, int nCount)
						{
							if (compressingData())
							{
								// New input may be set only after the zipper has taken all earlier
								// input. write's loop runs until every byte is consumed, which
								// leaves it in that state.
								if (!m_zipper.isInputNeeded())
									com.quavavio.util.Assert.internalError("SendCommandFile.prepareToSend()");
								
								if (nCount > 0)
									m_zipper.setInput(lpBuf, pos, nCount);
							}
						}
						
						private void  prepareToFlush()
						{
							// Signals that no more input follows, so later zip calls drain the
							// remaining output until isFinished.
							if (compressingData())
								m_zipper.finish();
						}
						
						[JavaThrownExceptions("1;java/io/IOException;")]
						[JavaFlags(0)] internal virtual void  write(sbyte[] src, int nPos, int nCount)
						{
							// Loops until every source byte is taken. Whenever the buffer becomes
							// full, it is sent with flags 0 and must be empty afterwards. With
							// compression on, the loop can end while compressed output still sits
							// inside the zipper; close pushes that output out.
							prepareToSend(src, nPos, nCount);
							
							while (nCount > 0)
							{
								processSendData(src, nPos, nCount, m_aBuf, m_nBufPos, getFreeByteCount(), m_tmpResult);
								int numAdded = m_tmpResult[0];
								int numRemoved = m_tmpResult[1];
								
								nPos += numAdded;
								nCount -= numAdded;
								m_nBufPos += numRemoved;
								
								if (getFreeByteCount() == 0)
								{
									sendPacket(0);
									if (m_nBufPos != 0)
										com.quavavio.util.Assert.internalError("SendCommandFile.write(), m_nBufPos=" + m_nBufPos);
								}
							}
						}
						
						[JavaThrownExceptions("1;java/io/IOException;")]
						[JavaFlags(0)] internal virtual void  close()
						{
							// A second close sends nothing, so the end-of-data packet goes out
							// only once.
							if (m_bClosed)
								return ;
							
							if (m_outputStream == null)
								com.quavavio.util.Assert.internalError("SendCommandFile.close(), m_outputStream == null");
							
							flushOutput();
							m_bClosed = true;
						}
						
						[JavaThrownExceptions("1;java/io/IOException;")] private void  flushOutput()
						{
							// m_tmp2 carries the buffer position into flushData and back out
							// again.
							m_tmp2[0] = m_nBufPos;
							
							prepareToFlush();
							while (moreToFlush())
							{
								flushData(m_aBuf, m_tmp2, getFreeByteCount());
								m_nBufPos = m_tmp2[0];
								
								if (getFreeByteCount() == 0)
								{
									sendPacket(0);
									if (m_nBufPos != 0)
										com.quavavio.util.Assert.internalError("SendCommandFile.flushOutput(), m_nBufPos=" + m_nBufPos);
									m_tmp2[0] = 0;
								}
							}
							
							// The final packet carries PKTFLAG_ENDOFDATA even when nothing is
							// buffered. The stream is then flushed so every packet leaves the
							// buffer.
							sendPacket(starteam.vts.comm.PacketHeader.PKTFLAG_ENDOFDATA);
							m_outputStream.flush();
						}
						private int[] m_tmp2;
						private int[] m_tmpResult;
						private Command m_cmd;
						private int m_nBufPos;
						
						[JavaFlags(0)] internal virtual OutputStream getOutputStream()
						{
							return m_outputStream;
						}
					}
				}
			}
		}
	}
}
