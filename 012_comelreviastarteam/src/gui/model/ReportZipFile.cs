using System;

namespace com.elrevia.starteam.gui.model
{
    /// <summary>
    /// Lists and opens report templates packed in the Reports.zip archive found beside this class.
    /// The archive is opened once, in the constructor, and kept open for the life of the instance.
    /// </summary>
    public class ReportZipFile : ReportLocation
    {
        private const String REPORTS_ZIP_FILE = "/Reports.zip";

        private java.util.zip.ZipFile m_zipFile;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReportZipFile()
        {
            // If Reports.zip cannot be found or opened, m_zipFile stays null, and every later call
            // behaves as if the archive were empty or missing.
            m_zipFile = getReportZipFile();
        }

        /// <summary>
        /// Retrieves an array of all the files within the root of the reports zip file.
        /// </summary>
        /// <returns>All the files within the root of the reports zip file.</returns>
        /// <synchronization>This method is thread-safe.</synchronization>
        public override String[] getAllFiles()
        {
            // A missing archive yields null rather than an empty array, so callers must check for
            // null.
            if (m_zipFile == null)
            {
                return null;
            }
            // Entry names are returned in the order the zip lists them. These include names in
            // subfolders and folder entries, not only those at the root.
            java.util.Vector files = new java.util.Vector();

            // get all the entries in the zip file
            for (java.util.Enumeration E = m_zipFile.entries(); E.hasMoreElements();)
            {
                java.util.zip.ZipEntry entry = (java.util.zip.ZipEntry)E.nextElement();
                files.addElement(entry.getName());
            }

            // get a copy of the files as strings
            String[] fileStrings = new String[files.size()];
            files.copyInto(fileStrings);

            return fileStrings;
        }

        /// <summary>
        /// Retrieves an InputStream for the file with the given name.
        /// </summary>
        /// <param name="filename">The name of the file.</param>
        /// <returns>An InputStream for the file with the given name.</returns>
        /// <exception cref="java.io.IOException">If there is a problem retrieving the input stream.</exception>
        public override java.io.InputStream getFileInputStream(String filename)
        {
            // A missing archive and a missing entry both end in the same not-found IOException, so
            // callers need only one error path.
            java.util.zip.ZipEntry entry = (m_zipFile == null) ? null : m_zipFile.getEntry(filename);
            if (entry == null)
            {
                throw new java.io.IOException(
                    Res.formatKey(ResIDs.REPORT_FILE_NOT_FOUND_EX, new System.Object[] { filename }));
            }
            else
            {
                // The stream reads directly from the shared archive; the caller is responsible for
                // closing it.
                return m_zipFile.getInputStream(entry);
            }
        }

        /// <summary>
        /// Retrieves a ZipFile object for the reports zip file.
        /// </summary>
        /// <returns>
        /// A ZipFile object for the reports zip file, or null
        /// if the file cannot be found.
        /// </returns>
        private java.util.zip.ZipFile getReportZipFile()
        {
            // get the path to Reports.zip
            java.net.URL reportZipURL = java.lang.Class.FromType(this.GetType()).getResource(REPORTS_ZIP_FILE);

            // load the zip file from the url
            java.util.zip.ZipFile zipFile = null;
            // getResource returns null when the archive is not on the resource path; the result is
            // then null and no exception is thrown.
            if (reportZipURL != null)
            {
                try
                {
                    // getFile gives only the path part of the URL, so escaped characters, such as %20
                    // for a space, are decoded before it is opened.
                    zipFile = new java.util.zip.ZipFile(System.Uri.UnescapeDataString(reportZipURL.getFile()));
                }
                catch (java.io.IOException)
                {
                }
            }
            // An IOException while opening the archive is swallowed above, so any failure comes
            // back as null.
            return zipFile;
        }
    }
}
