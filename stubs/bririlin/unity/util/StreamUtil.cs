// Working replacement of the maker's framework: StreamUtil, the save serialiser (Java DataOutput layout, big-endian).
using System;
using System.IO;
using System.Text;
using java.io;
using bririlin.unity.m3d4.util3d;

namespace bririlin.unity.util {
	public static class StreamUtil {
		public static void WriteInt(OutputStream os, int v) {
			os.Write(v >> 24); os.Write(v >> 16); os.Write(v >> 8); os.Write(v);
		}

		public static int ReadInt(InputStream var_is) {
			return (Read1(var_is) << 24) | (Read1(var_is) << 16) | (Read1(var_is) << 8) | Read1(var_is);
		}

		public static void WriteShort(OutputStream os, short v) { os.Write(v >> 8); os.Write(v); }
		public static short ReadShort(InputStream var_is) { return (short)((Read1(var_is) << 8) | Read1(var_is)); }

		public static void WriteBoolean(OutputStream os, bool v) { os.Write(v ? 1 : 0); }
		public static bool ReadBoolean(InputStream var_is) { return Read1(var_is) != 0; }

		// byte length, then UTF-8
		public static void WriteString(OutputStream os, string s) {
			byte[] b = Encoding.UTF8.GetBytes(s);
			WriteInt(os, b.Length);
			os.Write(b, 0, b.Length);
		}

		public static string ReadString(InputStream var_is) {
			byte[] b = new byte[ReadInt(var_is)];
			for (int i = 0; i < b.Length; i++) { b[i] = (byte)Read1(var_is); }
			return Encoding.UTF8.GetString(b);
		}

		public static void WriteVector3D(OutputStream os, Vector3D v) {
			WriteInt(os, BitConverter.SingleToInt32Bits(v.x_));
			WriteInt(os, BitConverter.SingleToInt32Bits(v.y_));
			WriteInt(os, BitConverter.SingleToInt32Bits(v.z_));
		}

		public static Vector3D ReadVector3D(InputStream var_is) {
			float x = BitConverter.Int32BitsToSingle(ReadInt(var_is));
			float y = BitConverter.Int32BitsToSingle(ReadInt(var_is));
			float z = BitConverter.Int32BitsToSingle(ReadInt(var_is));
			return new Vector3D(x, y, z);
		}

		// reading past the end throws
		static int Read1(InputStream var_is) {
			int b = var_is.Read();
			if (b < 0) { throw new EndOfStreamException(); }
			return b;
		}
	}
}
