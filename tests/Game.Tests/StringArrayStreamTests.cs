using ext.util;
using Xunit;

namespace Game.Tests {
	public class StringArrayStreamTests {
		[Fact]
		public void ReadsValuesAndCountPrefixedArraysInOrder () {
			StringArrayStream sas = new StringArrayStream ("name\t 7 \t-3\t2\t4\t5\t-1\t2\t1\t9\t0\ta,b\t\tlast");
			Assert.Equal ("name", sas.GetString ());
			Assert.Equal (7, sas.GetInt ());
			Assert.Equal ((short)-3, sas.GetShort ());
			Assert.Equal (new int[]{ 4, 5 }, sas.GetIntArray ());
			Assert.Null (sas.GetStringArray ());
			int[][] dbl = sas.GetDoubleArray ();
			Assert.Equal (2, dbl.Length);
			Assert.Equal (new int[]{ 9 }, dbl [0]);
			Assert.Empty (dbl [1]);
			StringArrayStream sub = sas.GetStringArrayStream (",");
			Assert.Equal ("a", sub.GetString ());
			Assert.Equal ("b", sub.GetString ());
			Assert.False (sub.IsRead ());
			Assert.Equal ("", sas.GetString ());
			Assert.True (sas.IsRead ());
			Assert.Equal ("last", sas.GetString ());
			Assert.False (sas.IsRead ());
		}
	}
}
