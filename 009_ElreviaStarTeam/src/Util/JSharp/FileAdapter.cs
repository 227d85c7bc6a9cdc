using System;

namespace Elrevia.StarTeam.Util.JSharp {

    /// <summary>
    /// Converts between a .NET FileInfo and the library's java.io.File, in either direction.
    /// Both sides name the same path; the adapter holds no file handle.
    /// </summary>
    public class FileAdapter {

        private java.io.File m_in = null;
        private System.IO.FileInfo m_out = null;

        public FileAdapter(java.io.File impl) {
            m_in = impl;
            if(impl != null) {
                m_out = new System.IO.FileInfo(impl.getPath());
            }
        }
        public FileAdapter(System.IO.FileInfo impl) {
            m_out = impl;
            if(impl != null) {
                m_in = new java.io.File(impl.FullName);
            }
        }

        public static implicit operator java.io.File(FileAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator System.IO.FileInfo(FileAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }
    }
}
