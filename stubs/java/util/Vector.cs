// Working replacement of Java's Vector (java-compat shim): a list with Java Vector names.
using System.Collections;
using System.Collections.Generic;

namespace java.util {
	public class Vector<T> : IEnumerable<T> {
		List<T> list_ = new List<T>();

		public int Size() { return list_.Count; }
		public T ElementAt(int index) { return list_[index]; }
		public void Add(T obj) { list_.Add(obj); }
		public void AddElement(T obj) { list_.Add(obj); }
		public void InsertElementAt(T obj, int index) { list_.Insert(index, obj); }
		public void SetElementAt(T obj, int index) { list_[index] = obj; }
		public void RemoveElementAt(int index) { list_.RemoveAt(index); }
		public void RemoveElement(T obj) { list_.Remove(obj); }
		public void Remove(T obj) { list_.Remove(obj); }
		public void RemoveAllElements() { list_.Clear(); }
		public int IndexOf(T obj) { return list_.IndexOf(obj); }
		public bool Contains(T obj) { return list_.Contains(obj); }

		// by index, so callers may change the vector while walking it
		public IEnumerator<T> GetEnumerator() {
			for (int i = 0; i < list_.Count; i++) { yield return list_[i]; }
		}
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	// Untyped Vector: callers cast what ElementAt returns.
	public class Vector : Vector<object> {
	}
}
