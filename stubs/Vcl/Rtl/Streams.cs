// Stand-in for the `Elrevia.Vcl` runtime's stream and filer classes (Elrevia.Vcl.TStream, TMemoryStream, TFiler, TReader, TWriter) on System.IO streams.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Elrevia.Vcl
{
	public class TStream : IDisposable
	{
		protected Stream FStream;

		public TStream(Stream AStream) { FStream = AStream; }

		public long Position { get { return FStream.Position; } set { FStream.Position = value; } }
		public long Size { get { return FStream.Length; } set { FStream.SetLength(value); } }
		public int Read(byte[] Buffer, int Offset, int Count) { return FStream.Read(Buffer, Offset, Count); }
		public int Read(byte[] Buffer, int Count) { return FStream.Read(Buffer, 0, Count); }
		public int Write(byte[] Buffer, int Count) { if (Buffer != null && Count > 0) FStream.Write(Buffer, 0, Count); return Count; }
		public Stream AsStream() { return FStream; }
		public void Free() { Dispose(); }
		public virtual void Dispose() { FStream.Dispose(); }
	}

	public partial class TMemoryStream : TStream
	{
		public TMemoryStream() : base(new MemoryStream()) { }

		public byte[] Memory { get { return ((MemoryStream)FStream).ToArray(); } }
		public void Clear() { FStream.SetLength(0); }
	}

	/// <summary>The value markers of the component stream format.</summary>
	public enum TValueType { vaNull, vaList, vaInt8, vaInt16, vaInt32, vaExtended, vaString, vaIdent, vaFalse, vaTrue, vaBinary, vaSet, vaLString, vaNil, vaCollection, vaSingle, vaCurrency, vaDate, vaWString, vaInt64, vaUTF8String }

	public delegate void TReaderProc(TReader Reader);

	public delegate void TWriterProc(TWriter Writer);

	/// <summary>The base of the component stream readers and writers.</summary>
	public class TFiler : IDisposable
	{
		protected readonly TStream FStream;

		public TFiler(TStream Stream, int BufSize) { FStream = Stream; }

		public object Root { get; set; }
		public object Ancestor { get; set; }

		/// <summary>A writer writes the named property through WriteData when HasData; a reader reads it through ReadData when the stream holds it.</summary>
		public virtual void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
		{
			TWriter writer = this as TWriter;
			if (writer != null && HasData && WriteData != null)
			{
				writer.WriteString(Name);
				WriteData(writer);
			}
			TReader reader = this as TReader;
			if (reader != null && ReadData != null && reader.NextPropertyIs(Name))
				ReadData(reader);
		}

		/// <summary>The writable public properties of a collection item, the ones that are streamed.</summary>
		protected static PropertyInfo[] Streamed(Type t)
		{
			List<PropertyInfo> result = new List<PropertyInfo>();
			foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
					&& (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType.IsEnum))
					result.Add(p);
			}
			result.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
			return result.ToArray();
		}

		public void Free() { Dispose(); }
		public virtual void Dispose() { }
	}

	/// <summary>Writes collections as the component stream does: a collection marker, then each item's properties as name/value pairs.</summary>
	public class TWriter : TFiler
	{
		private readonly BinaryWriter writer;

		public TWriter(TStream Stream, int BufSize) : base(Stream, BufSize) { writer = new BinaryWriter(Stream.AsStream(), System.Text.Encoding.UTF8, true); }

		public void WriteValue(TValueType Value) { writer.Write((byte)Value); }

		public void WriteString(string Value) { WriteValue(TValueType.vaWString); writer.Write(Value ?? ""); }

		public void WriteCollection(TCollection Value)
		{
			WriteValue(TValueType.vaCollection);
			if (Value != null)
			{
				for (int i = 0; i < Value.Count; i++)
				{
					WriteValue(TValueType.vaList);
					object item = Value.get_Items(i);
					foreach (PropertyInfo p in Streamed(item.GetType()))
					{
						writer.Write(p.Name);
						writer.Write(Convert.ToString(p.GetValue(item, null), CultureInfo.InvariantCulture) ?? "");
					}
					writer.Write("");
				}
			}
			WriteValue(TValueType.vaNull);
		}

		public override void Dispose() { writer.Flush(); }
	}

	public class EReadError : Exception
	{
		public EReadError(string message) : base(message) { }
	}

	/// <summary>Reads what TWriter wrote.</summary>
	public class TReader : TFiler
	{
		private readonly BinaryReader reader;

		public TReader(TStream Stream, int BufSize) : base(Stream, BufSize) { reader = new BinaryReader(Stream.AsStream(), System.Text.Encoding.UTF8, true); }

		public TValueType ReadValue() { return (TValueType)reader.ReadByte(); }

		public string ReadString()
		{
			TValueType marker = ReadValue();
			if (marker != TValueType.vaWString && marker != TValueType.vaString && marker != TValueType.vaLString && marker != TValueType.vaUTF8String)
				throw new EReadError("Invalid property value");
			return reader.ReadString();
		}

		/// <summary>Whether the next value in the stream is the string Name (consumed when it is).</summary>
		internal bool NextPropertyIs(string Name)
		{
			Stream s = FStream.AsStream();
			if (!s.CanSeek || s.Position >= s.Length)
				return false;
			long at = s.Position;
			try
			{
				if (ReadString() == Name)
					return true;
			}
			catch (Exception)
			{
			}
			s.Position = at;
			return false;
		}

		/// <summary>Reads the items of a collection whose marker was already read with ReadValue.</summary>
		public void ReadCollection(TCollection Collection)
		{
			Collection.BeginUpdate();
			try
			{
				while (true)
				{
					TValueType marker = ReadValue();
					if (marker == TValueType.vaNull)
						break;
					object item = Collection.Add();
					PropertyInfo[] props = Streamed(item.GetType());
					while (true)
					{
						string name = reader.ReadString();
						if (name.Length == 0)
							break;
						string text = reader.ReadString();
						PropertyInfo p = Array.Find(props, x => x.Name == name);
						if (p != null)
							p.SetValue(item, p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, text) : Convert.ChangeType(text, p.PropertyType, CultureInfo.InvariantCulture), null);
					}
				}
			}
			finally
			{
				Collection.EndUpdate();
			}
		}
	}
}
