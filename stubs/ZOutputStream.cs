// Stand-in for ComponentAce.Compression.Libs.zlib, which is not served here: only the ZOutputStream
// members that GSFileLibrary calls. Deflating and inflating are handed to SharpZipLib.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace ComponentAce.Compression.Libs.zlib
{
    /// <summary>
    /// Without a level, the zlib data written into it is inflated into the stream; with a level,
    /// what is written is deflated into the stream as zlib data.
    /// </summary>
    public class ZOutputStream : Stream
    {
        Stream output;
        Inflater inflater;
        DeflaterOutputStream deflaterStream;
        byte[] buffer = new byte[8192];

        public ZOutputStream(Stream output)
        {
            this.output = output;
            inflater = new Inflater();
        }

        public ZOutputStream(Stream output, int level)
        {
            this.output = output;
            deflaterStream = new DeflaterOutputStream(output, new Deflater(level));
        }

        public override void Write(byte[] data, int offset, int count)
        {
            if (deflaterStream != null)
            {
                deflaterStream.Write(data, offset, count);
                return;
            }
            if (inflater.IsFinished)
                return;
            inflater.SetInput(data, offset, count);
            int length;
            while ((length = inflater.Inflate(buffer)) > 0)
                output.Write(buffer, 0, length);
        }

        public override void Flush()
        {
            output.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (deflaterStream != null)
                    deflaterStream.Dispose();
                else
                    output.Dispose();
            }
            base.Dispose(disposing);
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override int Read(byte[] data, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
