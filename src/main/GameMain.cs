namespace main {
	// The start: the class Unity calls, Start() once, then Update() every frame.
	public class GameMain : UnityEngine.MonoBehaviour {
		public void Start () {
		}

		public void Update () {
		}
	}
}
