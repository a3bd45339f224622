/*
 * Splits a string by a separator (a tab by default) and hands out the tokens in order through a
 * cursor. Every getter advances the cursor. Reading past the last token makes the array indexing
 * throw. Array getters read a length token first, then that many elements.
 */
using System;
using java.lang;

namespace ext.util {
	/// <summary>
	/// String配列を排出していくクラス
	/// </summary>
	public class StringArrayStream {
		const string DEF_SPLIT = "\t";

		private string[] stream_;
		private int pos_;

		public StringArrayStream (string str) {
			this.Init (str, DEF_SPLIT);
		}
		
		public StringArrayStream (string str, string split) {
			this.Init (str, split);
		}

		/// <summary>
		/// Replaces the tokens and resets the cursor, so an instance can be reused for new input.
		/// </summary>
		public void Init (string str, string split) {
			this.stream_ = bririlin.unity.util.StringUtil.Split (str, split, false, false, false);
			this.pos_ = 0;
		}
		
		/// <summary>
		/// After Close, IsRead returns false and any getter throws on the null array.
		/// </summary>
		public void Close () {
			this.stream_ = null;
			this.pos_ = 0;
		}

		public bool IsRead () {
			if (this.stream_ == null) {
				return false;
			}
			return this.pos_ < this.stream_.Length;
		}
		
		public void Show () {
			if (!bririlin.common.cfg.Config.DEBUG || this.stream_ == null) {
				return;
			}
			Lib.Log ("size=" + this.stream_.Length + ":");
			for (int i = 0; i < this.stream_.Length; i ++) {
				Lib.Log (i + " [ " + this.stream_ [i] + " ]");
			}
			Lib.Log ();
		}
		
		public StringArrayStream GetStringArrayStream () {
			return this.GetStringArrayStream (DEF_SPLIT);
		}
		
		/// <summary>
		/// Consumes one token and splits it again with the given separator, so that nested records
		/// can be read.
		/// </summary>
		public StringArrayStream GetStringArrayStream (string split) {
			return new StringArrayStream (this.GetString (), split);
		}

		/// <summary>
		/// Unlike the numeric getters, this does not trim the token.
		/// </summary>
		public string GetString () {
			return this.stream_ [this.pos_++];
		}
		
		public sbyte GetByte () {
			// The cast keeps only the low eight bits: "200" becomes -56.
			return (sbyte) JInteger.ParseInt (this.stream_ [this.pos_++].Trim ());
		}

		public int GetInt () {
			return JInteger.ParseInt (this.stream_ [this.pos_++].Trim ());
		}
		
		public short GetShort () {
			return JShort.ParseShort (this.stream_ [this.pos_++].Trim ());
		}
		
		/// <summary>
		/// A negative length returns null and zero returns an empty array. For example, tokens
		/// 3,1,2,3 give [1,2,3].
		/// </summary>
		public sbyte[] GetByteArray () {
			int length = this.GetInt ();
			if (length < 0) {
				return null;
			}
			sbyte[] code = new sbyte[length];
			for (int i = 0; i < code.Length; i ++) {
				code [i] = this.GetByte ();
			}
			return code;
		}
		
		/// <summary>
		/// Each row carries its own length token. A negative row length makes the array allocation
		/// throw an OverflowException.
		/// </summary>
		public sbyte[][] GetByteDoubleArray () {
			int length = this.GetInt ();
			if (length < 0) {
				return null;
			}
			sbyte[][] code = new sbyte[length][];
			for (int i = 0; i < code.Length; i ++) {
				code [i] = new sbyte[this.GetInt ()];
				for (int j = 0; j < code [i].Length; j ++) {
					code [i] [j] = this.GetByte ();
				}
			}
			return code;
		}
		
		/// <summary>
		/// Tokens 2,1,5,2,6,7 give [[5],[6,7]]: an outer length of 2, then rows of length 1 and 2.
		/// </summary>
		public int[][] GetDoubleArray () {
			int length = this.GetInt ();
			if (length < 0) {
				return null;
			}
			int[][] code = new int[length][];
			for (int i = 0; i < code.Length; i ++) {
				code [i] = new int[this.GetInt ()];
				for (int j = 0; j < code [i].Length; j ++) {
					code [i] [j] = this.GetInt ();
				}
			}
			return code;
		}
		
		public int[] GetIntArray () {
			int length = this.GetInt ();
			if (length < 0) {
				return null;
			}
			int[] code = new int[length];
			for (int i = 0; i < code.Length; i ++) {
				code [i] = this.GetInt ();
			}
			return code;
		}
		
		public string[] GetStringArray () {
			int length = this.GetInt ();
			if (length < 0) {
				return null;
			}
			string[] code = new string[length];
			for (int i = 0; i < code.Length; i ++) {
				code [i] = this.GetString ();
			}
			return code;
		}

		public short[] GetShortArray () {
			int length = this.GetInt ();
			if (length < 0) {
				return null;
			}
			short[] code = new short[length];
			for (int i = 0; i < code.Length; i ++) {
				code [i] = this.GetShort ();
			}
			return code;
		}

		/// <summary>
		/// Same layout as GetDoubleArray, with each element parsed as a short.
		/// </summary>
		public short[][] GetShortDoubleArray () {
			int length = this.GetInt ();
			if (length < 0) {
				return null;
			}
			short[][] code = new short[length][];
			for (int i = 0; i < code.Length; i ++) {
				code [i] = new short[this.GetInt ()];
				for (int j = 0; j < code [i].Length; j ++) {
					code [i] [j] = this.GetShort ();
				}
			}
			return code;
		}
	}

}
