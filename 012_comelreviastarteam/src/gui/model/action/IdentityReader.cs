/*
 * Adapts a byte InputStream to a Reader by turning each byte into the char with the same numeric
 * value, from 0 to 255, with no character decoding.
 */
namespace com.elrevia.starteam.gui.model.action {
    using System;

    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class IdentityReader : java.io.Reader {
    
        // input stream
        private java.io.InputStream @in = null;
    
        public IdentityReader(java.io.InputStream @in) {
            this.@in = @in;
        }
    
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public override void close() {
            // Closing the reader also closes the wrapped stream.
            @in.close();
        }
    
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public override int read(char[] buff, int start, int len) {
            int bytesRead = 0;
            // Bytes are read one at a time until len chars are filled or the stream ends; for
            // example, byte 0xE9 becomes char U+00E9 at buff[start + bytesRead].
            for (int i = len; i > 0; i -= 1) {
                int c = @in.read();
                // no more input
                if (c == -1) {
                    // The end of the stream gives -1 only when nothing was read in this call;
                    // otherwise the partial count is returned, and the next call reports -1.
                    if (bytesRead == 0)
                        return -1;
                    else
                        break;
                }
                buff[start + bytesRead] = (char) (c & 0xff);
                bytesRead++;
            }
            return bytesRead;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public new object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
