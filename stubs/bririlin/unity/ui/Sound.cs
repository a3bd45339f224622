// Plain stand-in for the maker's sound clip.
namespace bririlin.unity.ui {
	public class Sound {
	}
}
