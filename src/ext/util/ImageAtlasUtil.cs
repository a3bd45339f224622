/*
 * Keeps a shared list of atlas hints and a list of integer pairs, both restored from saved bytes
 * by Load and written back by Save in the same layout. Each hint's text lists height points and
 * named image rectangles. Check tests a set of images against those rectangles, SetHint creates
 * one atlas per hint, and GetImgList tags images with the atlas that names them. Load must run
 * first, because all three of these read hints_.
 */
namespace ext.util {
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using bririlin.unity.ui;

	public class ImageAtlasUtil {
		/// <summary>
		/// Replaced with a fresh list at the start of every Load, so hints from an earlier load
		/// never remain.
		/// </summary>
		public static List<Hint> hints_ = new List<Hint> ();
		/// <summary>
		/// After any Load that gets past parsing, this holds copies of the caller's pairs, whether
		/// or not they matched the stored ones.
		/// </summary>
		public static List<int[]> loadList_ = new List<int[]> ();

		/// <summary>
		/// Returns true for the first hint whose height-point count equals size and whose images
		/// all match. With no hints it returns false.
		/// </summary>
		public static bool Check (int size, Image[] imgs) {
			foreach (Hint hint in hints_) {
				if (hint.heightPointList_.Count != size) {
					continue;
				}
				if (!Check (hint, imgs)) {
					continue;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each ImageInfo needs some image in imgs with the same name and the same width and
		/// height. Images are not consumed, so one image can satisfy several infos with that name.
		/// A hint with no image infos passes.
		/// </summary>
		private static bool Check (Hint hint, Image[] imgs) {
			int found = 0;
			List<string> imgCount = new List<string>();
			foreach (Hint.ImageInfo info in hint.imgInfoList_) {
				bool bAdd = false;
				foreach (Image img in imgs) {
					if (info.Check (img, imgCount)) {
						bAdd = true;
						break;
					}
				}

				if (!bAdd) {
					return false;
				}
				found ++;
			}
			// TRUE
			if (hint.imgInfoList_.Count == found) {
				return true;
			}

			// FALSE
			return false;
		}

		/// <summary>
		/// Passes imgSize, the height-point count, as both size arguments. It stores each hint's
		/// raw text on the new atlas.
		/// </summary>
		public static bool SetHint () {
			ImageAtlasManager manager = ImageAtlasManager.GetInstance ();
			foreach (Hint hint in hints_) {
				manager.CreateImageAtlas (hint.atlasIndex_, hint.imgSize, hint.imgSize, Image.Format.ARGB32, Image.Filter.Default);
				manager.GetAtlas (hint.atlasIndex_).SetHint (hint.text_);
			}

			return 0 < hints_.Count;
		}

		/// <summary>
		/// Null images are skipped, so the result can be shorter than imgs. An image named by no
		/// hint gets index -1.
		/// </summary>
		public static List<object[]> GetImgList (Image[] imgs) {
			List<object[]> list = new List<object[]> ();
			foreach (Image img in imgs) {
				if (img == null) {
					continue;
				}
				int index = GetAtlasIndex (img.GetName ());
				list.Add (new object[]{ img, index });
			}
			return list;
		}

		/// <summary>
		/// Only the first hint listing the name counts, so a name in two hints maps to the earlier
		/// one.
		/// </summary>
		private static int GetAtlasIndex (string name) {
			foreach (Hint hint in hints_) {
				foreach (Hint.ImageInfo info in hint.imgInfoList_) {
					if (info.name_.Equals (name)) {
						return hint.atlasIndex_;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Layout: an atlas count, then an index and hint string per atlas, then a pair count, then
		/// the pairs. Null atlases are skipped, so the stored indices can be sparse. Load keeps
		/// each stored index.
		/// </summary>
		public static byte[] Save () {
			global::java.io.ByteArrayOutputStream baos = new global::java.io.ByteArrayOutputStream ();
			ImageAtlasManager manager = ImageAtlasManager.GetInstance ();
			List<object[]> list = new List<object[]> ();
			for (int i = 0; i < manager.GetAtlasCount (); i ++) {
				ImageAtlas atlas = manager.GetAtlas (i);
				if (atlas == null) {
					continue;
				}
				list.Add (new object[]{ i, atlas.GetHint () });
			}

			bririlin.unity.util.StreamUtil.WriteInt (baos, list.Count);
			foreach (object[] objs in list) {
				bririlin.unity.util.StreamUtil.WriteInt (baos, (int)objs [0]);
				bririlin.unity.util.StreamUtil.WriteString (baos, (string)objs [1]);
			}

			bririlin.unity.util.StreamUtil.WriteInt (baos, loadList_.Count);
			foreach (int[] objs in loadList_) {
				bririlin.unity.util.StreamUtil.WriteInt (baos, objs [0]);
				bririlin.unity.util.StreamUtil.WriteInt (baos, objs [1]);
			}
			return baos.ToByteArray ();
		}

		public static bool Load (byte[] dat, int[][] list) {
			loadList_ = new List<int[]> ();
			hints_ = new List<Hint> ();
			// Both lists are already cleared, so empty or null data leaves them empty and returns
			// false.
			if (dat == null || dat.Length <= 0) {
				return false;
			}
			try {
				global::java.io.ByteArrayInputStream bais = new global::java.io.ByteArrayInputStream (dat);
				int size = bririlin.unity.util.StreamUtil.ReadInt (bais);
				for (int i = 0; i < size; i ++) {
					hints_.Add (new Hint (bririlin.unity.util.StreamUtil.ReadInt (bais), bririlin.unity.util.StreamUtil.ReadString (bais)));
				}

				size = bririlin.unity.util.StreamUtil.ReadInt (bais);
				for (int i = 0; i < size; i ++) {
					int a = bririlin.unity.util.StreamUtil.ReadInt (bais);
					int b = bririlin.unity.util.StreamUtil.ReadInt (bais);
					loadList_.Add (new int[]{ a, b });
				}
			} catch (global::System.Exception e) {
				if (bririlin.common.cfg.Config.DEBUG) {
					UnityEngine.Debug.LogException (e);
					bririlin.unity.util.Log.Info ("ImageAtlasのヒントの読込に失敗しました", null);
				}
				// Any read failure discards partial results from both lists.
				loadList_ = new List<int[]> ();
				hints_ = new List<Hint> ();
				return false;
			}

			// Returns true only if the caller's list matches the stored pairs in length and in
			// each value. For example, stored [[1,2]] against [[1,3]] returns false. Parsed hints
			// are kept either way.
			try {
				if (list.Length != loadList_.Count) {
					return false;
				}
				for (int i = 0; i < list.Length; i ++) {
					if (list [i] [0] != loadList_ [i] [0]) {
						return false;
					}

					if (list [i] [1] != loadList_ [i] [1]) {
						return false;
					}
				}
			} finally {
				loadList_ = new List<int[]> ();
				foreach (int[] vs in list) {
					loadList_.Add (new int[]{ vs [0], vs [1] });
				}
			}

			return true;
		}

		public class Hint {
			public string text_;
			public int atlasIndex_;
			public List<int[]> heightPointList_;
			public List<ImageInfo> imgInfoList_;

			/// <summary>
			/// Hint text is newline-separated: a count, that many "a,b" lines, then a count and
			/// that many image lines. For example "1\n0,16\n1\nbtn,0,0,32,32" gives one height
			/// point and one image. Only the first two values of each height-point line are read.
			/// </summary>
			public Hint (int index, string text) {
				this.text_ = text;
				this.atlasIndex_ = index;
				StringArrayStream sas = new StringArrayStream (text, "\n");

				int count = sas.GetInt ();
				this.heightPointList_ = new List<int[]> ();
				for (int i = 0; i < count; i ++) {
					string[] list = bririlin.unity.util.StringUtil.Split (sas.GetString (), ",");
					this.heightPointList_.Add (new int[]{ int.Parse (list [0]), int.Parse (list [1]) });
				}


				count = sas.GetInt ();
				this.imgInfoList_ = new List<ImageInfo> ();
				for (int i = 0; i < count; i ++) {
					this.imgInfoList_.Add (new ImageInfo (sas.GetString ()));
				}
			}

			public int imgSize {
				get {
					return this.heightPointList_.Count;
				}
			}

			public class ImageInfo {
				public string name_;
				public int x_, y_, w_, h_;

				/// <summary>
				/// Expects the comma-separated fields name, x, y, w and h.
				/// </summary>
				public ImageInfo (string text) {
					StringArrayStream sas = new StringArrayStream (text, ",");
					this.name_ = sas.GetString ();
					this.x_ = sas.GetInt ();
					this.y_ = sas.GetInt ();
					this.w_ = sas.GetInt ();
					this.h_ = sas.GetInt ();
				}

				/// <summary>
				/// A match needs a non-empty name equal to this info's name and the same width and
				/// height. The name is added to imgCount once the name matches, even if the size
				/// then fails. A size mismatch logs both sizes.
				/// </summary>
				public bool Check (Image img, List<string> imgCount) {
					if (img == null) {
						return false;
					}
					string name = img.GetName ();
					if (name.Length <= 0 || !name.Equals (this.name_)) {
						if (name.Length <= 0) {
							bririlin.unity.util.Log.Info ("画像読込時に画像名を消さないでください", null);
						}
						return false;
					}
					imgCount.Add (name);
					if (img.GetWidth () != this.w_ || img.GetHeight () != this.h_) {
						int w = img.GetWidth ();
						int h = img.GetHeight ();
						bririlin.unity.util.Log.Info ("org " + name + " : " + img.GetWidth () + "," + img.GetHeight (), null);
						bririlin.unity.util.Log.Info ("atl " + this.name_ + " : " + this.w_ + "," + this.h_, null);
						return false;
					}
					// TRUE
					return true;
				}
			}
		}
	}
}
