using System.Collections.Generic;
using bririlin.unity.ui;
using ext.util;
using Xunit;

namespace Game.Tests {
	public class ImageAtlasUtilTests {
		const string HINT = "2\n0,0\n0,64\n2\nball,0,0,32,32\nbat,32,0,16,64";

		[Fact]
		public void HintsSavedAreLoadedBackAndMatchTheirImages () {
			ImageAtlasManager.GetInstance ().CreateImageAtlas (0, 2, 2, Image.Format.ARGB32, Image.Filter.Default);
			ImageAtlasManager.GetInstance ().GetAtlas (0).SetHint (HINT);
			ImageAtlasUtil.loadList_ = new List<int[]>{ new int[]{ 3, 4 } };
			byte[] dat = ImageAtlasUtil.Save ();

			Assert.True (ImageAtlasUtil.Load (dat, new int[][]{ new int[]{ 3, 4 } }));
			Assert.Single (ImageAtlasUtil.hints_);
			Assert.Equal (HINT, ImageAtlasUtil.hints_ [0].text_);
			Assert.Equal (2, ImageAtlasUtil.hints_ [0].imgSize);

			Image ball = new Image ("ball", 32, 32);
			Image bat = new Image ("bat", 16, 64);
			Assert.True (ImageAtlasUtil.Check (2, new Image[]{ bat, ball }));
			Assert.False (ImageAtlasUtil.Check (2, new Image[]{ ball, new Image ("bat", 16, 32) }));
			Assert.False (ImageAtlasUtil.Check (3, new Image[]{ bat, ball }));

			List<object[]> list = ImageAtlasUtil.GetImgList (new Image[]{ ball, null, new Image ("glove", 8, 8) });
			Assert.Equal (2, list.Count);
			Assert.Equal (0, (int)list [0] [1]);
			Assert.Equal (-1, (int)list [1] [1]);

			// a changed image list is reported, and becomes the list kept
			Assert.False (ImageAtlasUtil.Load (dat, new int[][]{ new int[]{ 3, 5 } }));
			Assert.Equal (5, ImageAtlasUtil.loadList_ [0] [1]);
			Assert.False (ImageAtlasUtil.Load (new byte[]{ 1 }, new int[0][]));
			Assert.Empty (ImageAtlasUtil.hints_);
		}
	}
}
