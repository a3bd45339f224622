// Working replacement of the maker's framework: Property, the save bag (nested pros, ints, longs, strings, blobs) and its byte form.
using System;
using System.IO;

namespace bririlin.unity.util {
	public class Property {
		public Property[] pros;
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		// counts of each kind
		public Property(int pros, int ints, int lngs, int strs, int bins) {
			this.pros = new Property[pros];
			for (int i = 0; i < pros; i++) { this.pros[i] = new Property(0, 0, 0, 0, 0); }
			this.ints = new int[ints];
			this.lngs = new long[lngs];
			this.strs = new string[strs];
			for (int i = 0; i < strs; i++) { this.strs[i] = ""; }
			this.bins = new byte[bins][];
			for (int i = 0; i < bins; i++) { this.bins[i] = new byte[0]; }
		}

		// each kind: count, then the items
		public byte[] ToByteArray() {
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write(pros.Length);
			foreach (Property p in pros) { byte[] b = p.ToByteArray(); w.Write(b.Length); w.Write(b); }
			w.Write(ints.Length);
			foreach (int v in ints) { w.Write(v); }
			w.Write(lngs.Length);
			foreach (long v in lngs) { w.Write(v); }
			w.Write(strs.Length);
			foreach (string v in strs) { w.Write(v ?? ""); }
			w.Write(bins.Length);
			foreach (byte[] v in bins) { w.Write(v.Length); w.Write(v); }
			return ms.ToArray();
		}

		// a kind missing from shorter data keeps its defaults; a longer array grows
		public void Load(byte[] data) {
			MemoryStream ms = new MemoryStream(data);
			BinaryReader r = new BinaryReader(ms);
			int n;
			if (ms.Position < ms.Length) {
				pros = Fit(pros, n = r.ReadInt32());
				for (int i = 0; i < n; i++) {
					if (pros[i] == null) { pros[i] = new Property(0, 0, 0, 0, 0); }
					pros[i].Load(r.ReadBytes(r.ReadInt32()));
				}
			}
			if (ms.Position < ms.Length) { ints = Fit(ints, n = r.ReadInt32()); for (int i = 0; i < n; i++) { ints[i] = r.ReadInt32(); } }
			if (ms.Position < ms.Length) { lngs = Fit(lngs, n = r.ReadInt32()); for (int i = 0; i < n; i++) { lngs[i] = r.ReadInt64(); } }
			if (ms.Position < ms.Length) { strs = Fit(strs, n = r.ReadInt32()); for (int i = 0; i < n; i++) { strs[i] = r.ReadString(); } }
			if (ms.Position < ms.Length) { bins = Fit(bins, n = r.ReadInt32()); for (int i = 0; i < n; i++) { bins[i] = r.ReadBytes(r.ReadInt32()); } }
		}

		static T[] Fit<T>(T[] a, int n) {
			if (a.Length < n) { Array.Resize(ref a, n); }
			return a;
		}
	}
}
