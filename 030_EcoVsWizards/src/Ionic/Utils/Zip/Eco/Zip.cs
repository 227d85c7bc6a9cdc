namespace Ionic.Utils.Zip.Eco
{
   using System.IO;

   internal class ZipConstants
   {
      public const uint EndOfCentralDirectorySignature = 0x06054b50;

      public const int ZipEntrySignature = 0x04034b50;
      public const int ZipEntryDataDescriptorSignature = 0x08074b50;
      public const int ZipDirEntrySignature = 0x02014b50;
   }

   /// <summary>
   /// Computes a CRC-32 over a stream.
   /// </summary>
   public class CRC32
   {
      private const int BUFFER_SIZE = 8192;

      /// <summary>
      ///   Returns the CRC32 for the specified stream.
      /// </summary>
      /// <param name="input">The stream over which to calculate the CRC32</param>
      /// <returns>the CRC32 calculation</returns>
      public uint GetCrc32(System.IO.Stream input)
      {
         return GetCrc32AndCopy(input, null);
      }


      /// <summary>
      ///   Returns the CRC32 for the specified stream, and writes the input into the
      ///   output stream.
      /// </summary>
      /// <param name="input">The stream over which to calculate the CRC32</param>
      /// <param name="output">The stream into which to copy the input</param>
      /// <returns>the CRC32 calculation</returns>
      public uint GetCrc32AndCopy(System.IO.Stream input, System.IO.Stream output)
      {
         // Standard reflected CRC-32: the register starts at all ones and the result is inverted
         // at the end.
         uint crc32Result;
         crc32Result = 0xFFFFFFFF;
         byte[] buffer = new byte[BUFFER_SIZE];

         // _TotalBytesRead is reset on each call, so TotalBytesRead only describes the last stream
         // processed.
         int readSize = BUFFER_SIZE;
         _TotalBytesRead = 0;

         int count = input.Read(buffer, 0, readSize);
         // Each chunk is copied to output before it is hashed, and a zero-length write ends the
         // copy. A null output only computes the checksum.
         if (output != null) output.Write(buffer, 0, count);
         _TotalBytesRead += count;
         while (count > 0)
         {
            for (int i = 0; i < count; i++)
            {
               // The low byte of the register, combined with the data byte, indexes the table. The
               // register then shifts right by 8.
               crc32Result = ((crc32Result) >> 8) ^ crc32Table[(buffer[i]) ^ ((crc32Result) & 0x000000FF)];
            }
            count = input.Read(buffer, 0, readSize);
            if (output != null) output.Write(buffer, 0, count);

            _TotalBytesRead += count;
         }


         // An empty stream leaves the register at all ones, so the result is 0.
         return ~crc32Result;
      }

      private int _TotalBytesRead = 0;

      public int TotalBytesRead
      {
         get { return _TotalBytesRead; }
      }

      /// <summary>
      ///  Construct an instance of the CRC32 class, pre-initializing the table for
      ///  speed of lookup.
      /// </summary>
      public CRC32()
      {
         // 0xEDB88320 is the bit-reversed form of the standard CRC-32 polynomial, which matches
         // the right-shifting update.
         uint dwPolynomial = 0xEDB88320;
         uint i, j;

         crc32Table = new uint[256];

         unchecked
         {
            uint dwCrc;
            // Each entry is the byte value put through 8 shift steps. Entry 0 stays 0.
            for (i = 0; i < 256; i++)
            {
               dwCrc = i;
               for (j = 8; j > 0; j--)
               {
                  if ((dwCrc & 1) == 1)
                  {
                     dwCrc = (dwCrc >> 1) ^ dwPolynomial;
                  }
                  else
                  {
                     dwCrc >>= 1;
                  }
               }
               crc32Table[i] = dwCrc;
            }
         }
      }

      // private member vars
      uint[] crc32Table;
   }
}
