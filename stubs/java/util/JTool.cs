// Working replacement of the Java-port array helper (java-compat shim): Java's new T[a][b]...
using System;

namespace java.util {
	public static class JTool {
		// T is a jagged array type (int[][], Vector3D[][]...); every level is allocated, leaves at default.
		public static T MakeArray<T>(int[] dims) {
			return (T)(object)Make(typeof(T), dims, 0);
		}

		static Array Make(Type type, int[] dims, int level) {
			Type elem = type.GetElementType();
			Array a = Array.CreateInstance(elem, dims[level]);
			if (level + 1 < dims.Length) {
				for (int i = 0; i < dims[level]; i++) { a.SetValue(Make(elem, dims, level + 1), i); }
			}
			return a;
		}
	}
}
