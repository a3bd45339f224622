// Working replacement of the maker's framework: FastVector, a java.util.Vector that can clear keeping its storage.
namespace bririlin.unity.util {
	public class FastVector<T> : java.util.Vector<T> {
		public void RemoveAllElementsKeep() { RemoveAllElements(); }
	}

	// Untyped FastVector: callers cast what ElementAt returns.
	public class FastVector : FastVector<object> {
	}
}
