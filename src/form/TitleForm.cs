namespace form
{
	// タイトル
	public class TitleForm : MyFormBase
	{
		public int setGameMode_;	//新規ゲームのモード(save_.ints[13]へ)

		//決定: システムデータの指すスロットにレジュームがあれば続きから、なければスロット0で新しいゲーム. そして学校画面へ
		public override void Update()
		{
			frame_++;
			if (!canvas_.CheckKeyPulse(1048576))
			{
				return;
			}
			int slot = apdat_.sysSave_.ints[9];
			if (bririlin.unity.io.RecordStore.ReadRecord(0, 3 + slot).Length > 0)
			{
				apdat_.LoadGame(slot, true);
			}
			else
			{
				apdat_.NewGame(0, udat_.Get_myTeamData().name_);
			}
			formMan_.ChangeCurrentForm(apdat_.frmBaseball_, false);
		}

		//ウィンドウにチーム名と案内
		public override void Draw(bririlin.unity.ui.Graphics g)
		{
			apdat_.DrawWindow(g, 200, 80, 0, udat_.Get_myTeamData().name_);
			SubForm.DrawString_colorAndFontSize(g, "決定ではじめる", 120, 130, main.AppData.COLOR_BLACK, 12, 2);
		}
	}
}
