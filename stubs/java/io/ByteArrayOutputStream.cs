// Working replacement of Java's ByteArrayOutputStream (java-compat shim).
using System.IO;

namespace java.io {
	public class ByteArrayOutputStream : OutputStream {
		MemoryStream buf_ = new MemoryStream();

		public override void Write(int b) { buf_.WriteByte((byte)b); }
		public byte[] ToByteArray() { return buf_.ToArray(); }
	}
}
