// Working replacement of the maker's framework: RecordStore, each record a file in GAME_SAVE_DIR (default "save").
using System;
using System.IO;

namespace bririlin.unity.io {
	public class RecordStore {
		int store_;

		public static RecordStore OpenRecordStore(int store) {
			RecordStore rs = new RecordStore();
			rs.store_ = store;
			return rs;
		}

		public void WriteRecord(int rec, byte[] data) {
			string path = GetPath(store_, rec);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, data);
		}

		// byte[0] when the record is absent
		public static byte[] ReadRecord(int store, int rec) {
			string path = GetPath(store, rec);
			return File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
		}

		public void CloseRecordStore() { }

		public static void SetListener(object listener) { }

		static string GetPath(int store, int rec) {
			string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			if (string.IsNullOrEmpty(dir)) { dir = "save"; }
			return Path.Combine(dir, store + "_" + rec + ".dat");
		}
	}
}
