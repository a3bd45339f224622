// Working replacement of Java's InputStream (java-compat shim).
namespace java.io {
	public abstract class InputStream {
		// next byte 0..255, or -1 at the end
		public abstract int Read();

		public virtual void Close() { }
	}
}
