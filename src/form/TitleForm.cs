namespace form
{
	// タイトル
	public class TitleForm : MyFormBase
	{
		public int setGameMode_;	//新規ゲームのモード(save_.ints[13]へ)
	}
}
