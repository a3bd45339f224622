// Working replacement of the maker's framework: Graph.Easing, x in [0,inMax] mapped onto [min,max] along a curve.
using System;

namespace bririlin.unity.graph {
	public static class Graph {
		// curve 0 linear; > 0 rises fast then flattens; < 0 starts slow (|curve| 100 = power 5)
		public static int Easing(int min, int max, int inMax, int x, int curve) {
			double t = Math.Min(Math.Max(x, 0), inMax) / (double)inMax;
			double p = 1 + Math.Abs(curve) / 25.0;
			double y = curve > 0 ? 1 - Math.Pow(1 - t, p) : Math.Pow(t, p);
			return min + (int)Math.Round((max - min) * y);
		}
	}
}
