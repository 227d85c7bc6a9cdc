// Stand-in for the `Elrevia.Vcl` runtime's TStreamAdapter: a COM IStream (UCOMIStream) over a .NET stream,
// which owns the stream when made with soOwned.
using System;
using System.IO;
using System.Runtime.InteropServices;

#pragma warning disable 618
namespace Elrevia.Vcl
{
	public enum TStreamOwnership
	{
		soReference,
		soOwned
	}

	public class TStreamAdapter : UCOMIStream, IDisposable
	{
		private readonly Stream FStream;
		private readonly TStreamOwnership FOwnership;

		public TStreamAdapter(Stream Stream, TStreamOwnership Ownership)
		{
			FStream = Stream;
			FOwnership = Ownership;
		}

		public void Read(byte[] pv, int cb, IntPtr pcbRead)
		{
			int read = FStream.Read(pv, 0, cb);
			if (pcbRead != IntPtr.Zero)
				Marshal.WriteInt32(pcbRead, read);
		}

		public void Write(byte[] pv, int cb, IntPtr pcbWritten)
		{
			FStream.Write(pv, 0, cb);
			if (pcbWritten != IntPtr.Zero)
				Marshal.WriteInt32(pcbWritten, cb);
		}

		public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
		{
			long pos = FStream.Seek(dlibMove, (SeekOrigin)dwOrigin);
			if (plibNewPosition != IntPtr.Zero)
				Marshal.WriteInt64(plibNewPosition, pos);
		}

		public void SetSize(long libNewSize)
		{
			FStream.SetLength(libNewSize);
		}

		public void CopyTo(UCOMIStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
		{
			byte[] buffer = new byte[(int)Math.Min(cb, FStream.Length - FStream.Position)];
			int read = FStream.Read(buffer, 0, buffer.Length);
			pstm.Write(buffer, read, IntPtr.Zero);
			if (pcbRead != IntPtr.Zero)
				Marshal.WriteInt64(pcbRead, read);
			if (pcbWritten != IntPtr.Zero)
				Marshal.WriteInt64(pcbWritten, read);
		}

		public void Commit(int grfCommitFlags)
		{
			FStream.Flush();
		}

		public void Revert()
		{
		}

		/// <summary>
		/// This stub locks nothing and reports nothing. Delphi's TStreamAdapter.LockRegion returns
		/// STG_E_INVALIDFUNCTION.
		/// </summary>
		public void LockRegion(long libOffset, long cb, int dwLockType)
		{
		}

		public void UnlockRegion(long libOffset, long cb, int dwLockType)
		{
		}

		public void Stat(out STATSTG pstatstg, int grfStatFlag)
		{
			pstatstg = new STATSTG();
			pstatstg.type = 2; // STGTY_STREAM
			pstatstg.cbSize = FStream.Length;
		}

		public void Clone(out UCOMIStream ppstm)
		{
			ppstm = new TStreamAdapter(FStream, TStreamOwnership.soReference);
		}

		public void Dispose()
		{
			if (FOwnership == TStreamOwnership.soOwned)
				FStream.Dispose();
		}
	}
}
