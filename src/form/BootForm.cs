namespace form
{
	// 起動(読み込み)
	public class BootForm : MyFormBase
	{
		public static long time_loadCal;	//起動時の読み込み時間(ms)
	}
}
