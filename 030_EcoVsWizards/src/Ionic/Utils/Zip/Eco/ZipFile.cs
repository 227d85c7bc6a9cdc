namespace Ionic.Utils.Zip.Eco
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.IO.Compression;

   /// <summary>
   ///   A zip archive on disk: read one and extract its entries, or collect files and save them
   ///   as a new archive. Compressing and checksumming are handed on to System.IO.Compression.
   /// </summary>
   public class ZipFile : IDisposable
   {
      private readonly string _name;
      private readonly List<string> _files = new List<string>();

      /// <summary>
      ///   An archive to be written to the named file by Save.
      /// </summary>
      public ZipFile(string zipFileName)
      {
         _name = zipFileName;
      }

      /// <summary>
      ///   Opens an existing archive for extracting.
      /// </summary>
      public static ZipFile Read(string zipFileName)
      {
         if (!File.Exists(zipFileName))
            throw new FileNotFoundException("Zip file not found: " + zipFileName);
         return new ZipFile(zipFileName);
      }

      public string Name
      {
         get { return _name; }
      }

      /// <summary>
      ///   Adds a file by the path given, relative to the current directory; the entry keeps
      ///   that path as its name.
      /// </summary>
      public void AddFile(string fileName)
      {
         _files.Add(fileName);
      }

      /// <summary>
      ///   Writes every entry of the archive below the folder given, overwriting files of the
      ///   same name.
      /// </summary>
      public void ExtractAll(string path)
      {
         using (ZipArchive archive = global::System.IO.Compression.ZipFile.OpenRead(_name))
         {
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
               string target = Path.Combine(path, entry.FullName);
               if (entry.FullName.EndsWith("/"))
               {
                  Directory.CreateDirectory(target);
                  continue;
               }
               Directory.CreateDirectory(Path.GetDirectoryName(target));
               entry.ExtractToFile(target, true);
            }
         }
      }

      /// <summary>
      ///   Writes the added files into the archive file, replacing it.
      /// </summary>
      public void Save()
      {
         using (FileStream stream = new FileStream(_name, FileMode.Create))
         using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create))
         {
            foreach (string fileName in _files)
               archive.CreateEntryFromFile(fileName, fileName.Replace('\\', '/'));
         }
      }

      public void Dispose()
      {
      }
   }
}
