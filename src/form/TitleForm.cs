namespace form
{
	// タイトル
	public class TitleForm : MyFormBase
	{
		public int setGameMode_;	//新規ゲームのモード(save_.ints[13]へ)

		//決定で新しいゲームをスロット0で始め、学校画面へ
		public override void Update()
		{
			frame_++;
			if (!canvas_.CheckKeyPulse(1048576))
			{
				return;
			}
			apdat_.NewGame(0, udat_.Get_myTeamData().name_);
			formMan_.ChangeCurrentForm(apdat_.frmBaseball_, false);
		}
	}
}
