// Working replacement of Java's ByteArrayInputStream (java-compat shim).
namespace java.io {
	public class ByteArrayInputStream : InputStream {
		byte[] buf_;
		int pos_;

		public ByteArrayInputStream(byte[] buf) { buf_ = buf; }

		public override int Read() { return pos_ < buf_.Length ? buf_[pos_++] : -1; }
	}
}
