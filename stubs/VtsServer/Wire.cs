// Stands in for the version-control server: the wire codec of its end of the protocol (packet framing, request reading, reply writing).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace VtsServer
{
    /// <summary>
    /// Packet framing as the client writes it: a request is a 5-int message header sent raw
    /// (session tag, client timestamp, flags, key id, 0), then packets, each a 16-byte header of
    /// 4 little-endian ints (signature, packet size, data size, flags) and at most 64 KiB of
    /// payload; the last packet carries END-OF-DATA. A reply is framed the same way; an error
    /// reply is sent in EXCEPTION packets. In a compressed command (COMPACTED packets) the
    /// payloads of all its packets are one zlib stream.
    /// </summary>
    internal static class Framing
    {
        internal const int Signature = 0x5051434B;
        internal const int PktCompacted = 1, PktEncrypted = 2, PktEndOfData = 4, PktException = 8;
        internal const int CmdFlagCompacted = 1, CmdFlagEncrypted = 2, CmdFlagCheckParameters = 0x10;
        internal const int MaxPacket = 0x10000;

        internal static void ReadFully(Stream s, byte[] buf, int off, int n)
        {
            while (n > 0)
            {
                int r = s.Read(buf, off, n);
                if (r <= 0) throw new EndOfStreamException();
                off += r; n -= r;
            }
        }

        internal static int ReadInt(Stream s)
        {
            byte[] b = new byte[4];
            ReadFully(s, b, 0, 4);
            return BitConverter.ToInt32(b, 0);
        }

        internal static void WriteInt(Stream s, int v)
        {
            s.Write(BitConverter.GetBytes(v), 0, 4);
        }

        /// <summary>Reads one request; null at a clean end of the stream.</summary>
        internal static Request ReadRequest(Stream s)
        {
            byte[] first = new byte[4];
            int got = 0;
            while (got < 4)
            {
                int r = s.Read(first, got, 4 - got);
                if (r <= 0)
                {
                    if (got == 0) return null;
                    throw new EndOfStreamException();
                }
                got += r;
            }
            var req = new Request();
            req.SessionTag = BitConverter.ToInt32(first, 0);
            req.ClientTimestamp = ReadInt(s);
            req.Flags = ReadInt(s);
            req.KeyId = ReadInt(s);
            ReadInt(s);
            var body = new MemoryStream();
            bool compacted = false;
            while (true)
            {
                int sig = ReadInt(s), size = ReadInt(s), dataSize = ReadInt(s), flags = ReadInt(s);
                if (sig != Signature || size < 0 || size > MaxPacket) throw new IOException("bad packet");
                if ((flags & PktEncrypted) != 0) throw new IOException("encrypted packets are not taken (no key exchange is offered)");
                compacted |= (flags & PktCompacted) != 0;
                byte[] data = new byte[size];
                ReadFully(s, data, 0, size);
                body.Write(data, 0, size);
                if ((flags & PktEndOfData) != 0) break;
            }
            req.Data = compacted ? Unzip(body.ToArray()) : body.ToArray();
            req.Checking = (req.Flags & CmdFlagCheckParameters) != 0;
            req.ReadIDs();
            return req;
        }

        /// <summary>A compressed command body: zlib-wrapped deflate (2-byte header, data, Adler-32), one stream over all its packets.</summary>
        internal static byte[] Unzip(byte[] z)
        {
            using (var d = new DeflateStream(new MemoryStream(z, 2, z.Length - 2), CompressionMode.Decompress))
            {
                var o = new MemoryStream();
                d.CopyTo(o);
                return o.ToArray();
            }
        }

        internal static byte[] Zip(byte[] data)
        {
            var o = new MemoryStream();
            o.WriteByte(0x78);
            o.WriteByte(0x9C);
            using (var d = new DeflateStream(o, CompressionLevel.Optimal, true)) d.Write(data, 0, data.Length);
            uint a = 1, b = 0;
            foreach (byte x in data) { a = (a + x) % 65521; b = (b + a) % 65521; }
            uint adler = (b << 16) | a;
            o.WriteByte((byte)(adler >> 24)); o.WriteByte((byte)(adler >> 16)); o.WriteByte((byte)(adler >> 8)); o.WriteByte((byte)adler);
            return o.ToArray();
        }

        internal static void SendPackets(Stream s, Reply header, byte[] data, int lastFlags)
        {
            WriteInt(s, header.SessionTag);
            WriteInt(s, header.ClientTimestamp);
            WriteInt(s, 0);
            WriteInt(s, header.KeyId);
            WriteInt(s, 0);
            int pos = 0;
            while (true)
            {
                int n = Math.Min(MaxPacket, data.Length - pos);
                bool last = pos + n >= data.Length && n < MaxPacket;
                WriteInt(s, Signature);
                WriteInt(s, n);
                WriteInt(s, n);
                WriteInt(s, last ? (lastFlags | PktEndOfData) : (lastFlags & (PktException | PktCompacted)));
                s.Write(data, pos, n);
                pos += n;
                if (last) break;
            }
            s.Flush();
        }
    }

    /// <summary>The parameter tags the client writes before each value when it checks parameters.</summary>
    internal static class ParamType
    {
        internal const int Short = 0x11010000, UShort = 0x12010000, Int = 0x21010000, UInt = 0x22010000,
            Double = 0x40010000, Raw = 0x50000000, Int64 = 0x61010000;
    }

    /// <summary>A request: its IDs and the command's own fields, read in the order the client pushed them.</summary>
    internal sealed class Request
    {
        internal int SessionTag, ClientTimestamp, Flags, KeyId;
        internal byte[] Data;
        internal int Pos;
        internal bool Checking;
        internal short Revision;
        internal byte[] ClientId;
        internal int ConnectId, ComponentId, CommandId, CommandUserId = -1;
        internal double CommandTime;

        internal int Service => (int)((uint)ComponentId & 0xffff0000);
        internal int Target => ComponentId & 0xffff;

        internal void ReadIDs()
        {
            Revision = Short();
            ClientId = Guid();
            ConnectId = Int();
            ComponentId = Int();
            CommandId = Int();
            CommandTime = Double();
            if (Revision >= 0x4f) CommandUserId = Int();
        }

        internal int Remaining => Data.Length - Pos;

        private byte[] Take(int n)
        {
            if (Checking) Pos += 4;
            if (Pos + n > Data.Length) throw new IOException("request too short");
            byte[] b = new byte[n];
            Buffer.BlockCopy(Data, Pos, b, 0, n);
            Pos += n;
            return b;
        }

        internal byte Byte() => Take(1)[0];
        internal short Short() => BitConverter.ToInt16(Take(2), 0);
        internal int Int() => BitConverter.ToInt32(Take(4), 0);
        internal long Long() => BitConverter.ToInt64(Take(8), 0);
        internal double Double() => BitConverter.ToDouble(Take(8), 0);
        internal bool Bool() => Int() != 0;
        internal byte[] Guid() => Take(16);
        internal byte[] Md5() => Take(16);

        internal byte[] Counted()
        {
            int n = Int();
            if (n < 0) return null;
            return n > 0 ? Take(n) : new byte[0];
        }

        internal byte[] Raw(int n) => n > 0 ? Take(n) : new byte[0];

        internal string Str()
        {
            byte[] b = Counted();
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        internal string[] StrArray()
        {
            int n = Int();
            if (n < 0) return null;
            var r = new string[n];
            for (int i = 0; i < n; i++) r[i] = Str();
            return r;
        }

        internal int[] IntArray()
        {
            int n = Int();
            if (n < 0) return null;
            var r = new int[n];
            for (int i = 0; i < n; i++) r[i] = Int();
            return r;
        }

        internal string[] Locale() => new[] { Str(), Str(), Str() };

        /// <summary>
        /// A file stream: with single-block streaming the client first writes a long -1 that
        /// says chunks follow; then chunks (int count, bytes), ended by -1.
        /// </summary>
        internal byte[] Stream(bool singleBlock)
        {
            var ms = new MemoryStream();
            if (singleBlock)
            {
                long len = Long();
                if (len >= 0)
                {
                    byte[] all = Raw((int)len);
                    return all;
                }
            }
            while (true)
            {
                int n = Int();
                if (n < 0) break;
                byte[] c = Raw(n);
                ms.Write(c, 0, c.Length);
            }
            return ms.ToArray();
        }
    }

    /// <summary>A reply: the echoed IDs, then the fields the client's pop reads.</summary>
    internal sealed class Reply
    {
        internal int SessionTag, ClientTimestamp, KeyId;
        internal bool Checking;
        private readonly MemoryStream m_body = new MemoryStream();

        internal static Reply For(Request req)
        {
            var r = new Reply { SessionTag = req.SessionTag, ClientTimestamp = req.ClientTimestamp, KeyId = req.KeyId, Checking = req.Checking };
            r.Short(req.Revision);
            r.Guid(req.ClientId);
            r.Int(req.ConnectId);
            r.Int(req.ComponentId);
            r.Int(req.CommandId);
            r.Double(req.CommandTime);
            return r;
        }

        internal byte[] Body => m_body.ToArray();

        private void Put(byte[] b, int type)
        {
            if (Checking)
            {
                byte[] tag = BitConverter.GetBytes(type | (b.Length & 0xffffff));
                m_body.Write(tag, 0, 4);
            }
            m_body.Write(b, 0, b.Length);
        }

        internal Reply Byte(byte v) { Put(new[] { v }, ParamType.Raw); return this; }
        internal Reply Short(short v) { Put(BitConverter.GetBytes(v), ParamType.Short); return this; }
        internal Reply Int(int v) { Put(BitConverter.GetBytes(v), ParamType.Int); return this; }
        internal Reply Long(long v) { Put(BitConverter.GetBytes(v), ParamType.Int64); return this; }
        internal Reply Double(double v) { Put(BitConverter.GetBytes(v), ParamType.Double); return this; }
        internal Reply Bool(bool v) => Int(v ? 1 : 0);
        internal Reply Time(double oleDate) => Double(oleDate);

        internal Reply Guid(byte[] g)
        {
            Put(g ?? new byte[16], ParamType.Raw);
            return this;
        }

        internal Reply Md5(byte[] m) => Guid(m);

        internal Reply Counted(byte[] b)
        {
            if (b == null) return Int(-1);
            Int(b.Length);
            if (b.Length > 0) Put(b, ParamType.Raw);
            return this;
        }

        internal Reply Raw(byte[] b)
        {
            if (b.Length > 0) Put(b, ParamType.Raw);
            return this;
        }

        internal Reply Str(string s) => Counted(s == null ? null : Encoding.UTF8.GetBytes(s));

        internal Reply StrArray(IList<string> a)
        {
            if (a == null) return Int(-1);
            Int(a.Count);
            foreach (var s in a) Str(s);
            return this;
        }

        internal Reply IntArray(IList<int> a)
        {
            if (a == null) return Int(-1);
            Int(a.Count);
            foreach (var v in a) Int(v);
            return this;
        }

        /// <summary>
        /// A stream as the client's chunk reader takes it: with single-block streaming a long
        /// byte count and the bytes; else chunks (int count, bytes) ended by -1.
        /// </summary>
        internal Reply Stream(byte[] content, bool singleBlock)
        {
            if (singleBlock)
            {
                Long(content.Length);
                return Raw(content);
            }
            int pos = 0;
            while (pos < content.Length)
            {
                int n = Math.Min(0x8000, content.Length - pos);
                Int(n);
                byte[] c = new byte[n];
                Buffer.BlockCopy(content, pos, c, 0, n);
                Put(c, ParamType.Raw);
                pos += n;
            }
            return Int(-1);
        }
    }

    /// <summary>An error the client turns into a ServerException (or one of its kinds, by class name and code).</summary>
    internal sealed class VtsError : Exception
    {
        internal readonly string ClassName;
        internal readonly int Code;

        internal VtsError(string className, int code, string message) : base(message)
        {
            ClassName = className;
            Code = code;
        }

        internal byte[] Record()
        {
            var ms = new MemoryStream();
            void I(int v) => ms.Write(BitConverter.GetBytes(v), 0, 4);
            void S(string s)
            {
                if (s == null) { I(-1); return; }
                byte[] b = Encoding.UTF8.GetBytes(s);
                I(b.Length);
                ms.Write(b, 0, b.Length);
            }
            S(ClassName);
            S("VtsServer");
            I(Code);
            S(Message);
            I(0);
            ms.Write(BitConverter.GetBytes(BitConverter.DoubleToInt64Bits(Ole.Now())), 0, 8);
            I(0);
            I(0);
            return ms.ToArray();
        }
    }

    internal static class Ole
    {
        internal static double Now() => DateTime.Now.ToOADate();
    }
}
