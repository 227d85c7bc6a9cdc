/*
 * Declares file-attribute operations by path string for modification time, writability and
 * executability, each able to throw IOException. Subclasses must implement all of them except
 * getCanWrite.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.util {
    abstract class FileAccess {
        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract long getLastModified(String file);

        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void setLastModified(String file, long time);

        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void setCanWrite(String file, bool value);

        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract bool getIsExecutable(String file);

        [JavaThrownExceptions("1;java/io/IOException;")]
        public abstract void setIsExecutable(String file, bool executable);

        [JavaThrownExceptions("1;java/io/IOException;")]
        public virtual bool getCanWrite(String file) {
            return new java.io.File(file).canWrite();
        }
    }
}
