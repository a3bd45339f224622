using bririlin.unity.form;
using bririlin.unity.ui;

namespace main {
	// The start: the class Unity calls, Start() once, then Update() every frame.
	public class GameMain : UnityEngine.MonoBehaviour {
		private Graphics g_ = new Graphics ();

		//データを読み込み、タイトルを開く
		public void Start () {
			AppData apdat = new AppData ();
			FormManager.GetInstance ().ChangeCurrentForm (apdat.frmTitle_, false);
		}

		//1フレーム: 一番上のフォームを更新して描く
		public void Update () {
			FormManager.GetInstance ().Update ();
			FormManager.GetInstance ().Draw (g_);
		}
	}
}
