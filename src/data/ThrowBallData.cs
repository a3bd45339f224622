/*
 * Holds one pitch type's tuning record, parsed from a tab-separated row, plus static lookups
 * shared across every record. Setting scans all records in apdat_.throwBallData_ to find the
 * global minimum and maximum ball speed and the record flagged as straight. GetSpeedEva then
 * scores a speed against those bounds. Setting must run after the records are loaded, and before
 * any call to GetSpeedEva. Serialize and Deserialize persist only the runtime state and new_ flag,
 * in a matching order.
 */
using bririlin.unity.util;
using UnityEngine;

namespace data
{
	/// <summary>
	/// このクラスはコンポーネントではないので、必ず初期化を行ってください。
	/// Init Or NewGame
	/// </summary>
	public class ThrowBallData : data.BaseData
	{
		
		/// <summary>
		/// Bit masks tested against flag_, which is the last column read by Load.
		/// FLAG_DATA_STRAIGHT is bit 1, value 2.
		/// </summary>
		public const int FLAG_INIT				= (1 << 0x00);
		public const int FLAG_DATA_STRAIGHT		= (1 << 0x01);

		
		public const int BALLSPEEDCHANGEYOKO_DIRECT_SWINGFAST	= 0;
		public const int BALLSPEEDCHANGEYOKO_DIRECT_SWINGSLOW	= 1;


		/// <summary>
		/// Positions within the controllNeed_wValue_ array.
		/// </summary>
		public const int CONTROLNEED_WVALUE_IDX_BALLSPEED		= 0;
		public const int CONTROLNEED_WVALUE_IDX_BREAKINGBALL	= 1;

		/// <summary>
		/// Positions within the battingBattle_wValue_ array.
		/// </summary>
		public const int BATTINGBATTLE_WVALUE_IDX_BATTER_MEET				= 0;
		public const int BATTINGBATTLE_WVALUE_IDX_BATTER_POWER			= 1;
		public const int BATTINGBATTLE_WVALUE_IDX_PITCHER_BALLSPEED		= 2;
		public const int BATTINGBATTLE_WVALUE_IDX_PITCHER_BREAKINGBALL	= 3;

		/// <summary>
		/// Static and shared by all instances, and set again by every constructor. Setting reads
		/// apdat_, so at least one instance must be constructed first.
		/// </summary>
		public static main.AppData apdat_;

		public static game_baseball.GameManager gameManager_;


		public string name_;
		
		public int dispOrder_;
		public int selectRate_;

		public int throwBallSeb_;


		public int[] controllNeed_wValue_;

		public int[] battingBattle_wValue_;

		public int strike_swing_rate_;

		//ストライクになる可能性
		public int[] controlEasingValue_;

		//球速
		public int[] ballSpeed_;



		//空振りになる可能性
		public int[] whiffRate_;
		

		//イージング値
		public int[] powerDown_easingValue_;		//イージング値ーーイージング値＞25：空振り　球速down
		public int[] changeTate_easingValue_;		//イージング値ーーイージング値<-25：空振り　球速down

		public int[] changeYoko_easingValue_;		//イージング値ーーイージング値＞25：左　イージング値ーーイージング値<-25：右　centerポイント:V-Center

		public int[] ballSpeedChangeYoko_easingValue_;	//イージングーーイージング値<-25：ランダム幅が広い　イージングーーイージング値>25：ランダム幅が狭い
														//ボールの球速の変化

		public int ballSpeedChangeYoko_direct_;


		//デッドボールになる可能性
		public int[] deadBallRate_;



		public string sceneMoveStr_;


		public static ThrowBallData data_throwBallData;



		public ThrowBallData()
		{
			apdat_ = main.AppData.GetInstance();
			gameManager_ = game_baseball.GameManager.GetInstance();
		}
		public ThrowBallData(string src)
		{
			apdat_ = main.AppData.GetInstance();
			gameManager_ = game_baseball.GameManager.GetInstance();


			Init();
			Load(src);
			
		}


		/// <summary>
		/// Index 0 holds the minimum speed and index 1 holds the maximum, both filled by Setting.
		/// </summary>
		public static int[] THROWBALLSPEED_DATA = new int[2];


		/// <summary>
		/// Reads 19 columns in fixed order, with idx advancing once per column, so any change to
		/// the column layout must be mirrored here. A row with fewer columns throws an
		/// index-out-of-range error.
		/// </summary>
		public void Load(string src)
		{
			int idx = 0;

			string[] sa;

			sa = bririlin.unity.util.StringUtil.Split(src, "\t");

			id_					= java.lang.JInteger.ParseInt(sa[idx++]);
			name_				= sa[idx++];
			dispOrder_			= java.lang.JInteger.ParseInt(sa[idx++]);
			selectRate_			= java.lang.JInteger.ParseInt(sa[idx++]);

			throwBallSeb_	= java.lang.JInteger.ParseInt(sa[idx++]);


			// Columns like this one hold '&'-separated integer lists.
			controllNeed_wValue_	= bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");
			battingBattle_wValue_	= bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");

			strike_swing_rate_		= java.lang.JInteger.ParseInt(sa[idx++]);

			controlEasingValue_		= bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");
			ballSpeed_						= bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");

			whiffRate_						= bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");

			powerDown_easingValue_ = bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");
			changeTate_easingValue_ = bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");

			changeYoko_easingValue_ = bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");

			ballSpeedChangeYoko_easingValue_ = bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");

			ballSpeedChangeYoko_direct_ = java.lang.JInteger.ParseInt(sa[idx++]);

			deadBallRate_ = bririlin.unity.util.StringUtil.SplitIntegers(sa[idx++], "&");


			sceneMoveStr_		= sa[idx++];
			flag_			= java.lang.JInteger.ParseInt(sa[idx++]);
		}


		public static void Setting()
		{
			int max_speed = 0;
			int min_speed = int.MaxValue;

			// Cleared first so that, if no record carries the straight flag, it ends up null
			// rather than keeping a stale record.
			data_throwBallData= null;

			for(int i = 0; i < apdat_.throwBallData_.Length; i++)
			{
			
				ThrowBallData throw_ball_data = apdat_.throwBallData_[i];


				// Example: speeds {120,145} and {110,150} give min 110 and max 150. If no record
				// has any speeds, min stays int.MaxValue and max stays 0.
				for(int j = 0; j < throw_ball_data.ballSpeed_.Length; j++)
				{
					int speed = throw_ball_data.ballSpeed_[j];

					if(speed > max_speed)	{max_speed = speed;	}
					if(speed < min_speed)	{min_speed = speed;	}

				}


				// When several records are flagged, the last one in the array wins.
				if(BitUtil.Check(throw_ball_data.flag_, FLAG_DATA_STRAIGHT) == true)
				{
					data_throwBallData = throw_ball_data;
				}
				
			}

			THROWBALLSPEED_DATA[0] = min_speed;
			THROWBALLSPEED_DATA[1] = max_speed;
		}


		public void NewGame()
		{
			Init();
		}
		public void Init()
		{
			
		}

		/// <summary>
		/// Restarts the per-state counter whenever the state changes.
		/// </summary>
		public void ChangeState(int state)
		{
			state_	= state;
			stateCnt_	= 0;
		}



		public void Serialize(java.io.OutputStream os)
		{
			

			// The state is narrowed to a short. Deserialize must read the fields back in this same
			// order.
			bririlin.unity.util.StreamUtil.WriteShort(os,					((short)state_));
			bririlin.unity.util.StreamUtil.WriteBoolean(os,					new_);
		}

		public void Deserialize(java.io.InputStream var_is)
		{
			


			state_		= bririlin.unity.util.StreamUtil.ReadShort(var_is);
			new_		= bririlin.unity.util.StreamUtil.ReadBoolean(var_is);
		}


		/// <summary>
		/// Passes the bounds from Setting and a 0 to 1000 target range to RateConvert. Before
		/// Setting runs, both bounds are 0.
		/// </summary>
		public static int GetSpeedEva(int ballSpeed)
		{
			return game_soccer.GameUtil.RateConvert(ballSpeed, THROWBALLSPEED_DATA[0], THROWBALLSPEED_DATA[1], 0, 1000, true);
		}
	}
}
