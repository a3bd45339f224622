using System;
using java.util;
using bririlin.unity.m3d4.util3d;

namespace game_soccer
{
//
// 計算用の汎用関数
//
public class GameUtil
{
	// 隣接マスへの方向 (上, 右, 下, 左): i と (i+2)%4 が逆向き
	public static int[][] DIRECT = new int[][] {
		new int[] { 0, -1 },
		new int[] { 1, 0 },
		new int[] { 0, 1 },
		new int[] { -1, 0 },
	};

	private static System.Random random_ = new System.Random();

	// セーブ用: int配列(個数は short)と、その行の一覧
	public static void Serialize_ints(java.io.OutputStream os, int[] ary) {
		bririlin.unity.util.StreamUtil.WriteShort(os, (short)ary.Length);
		for (int i = 0; i < ary.Length; i++) bririlin.unity.util.StreamUtil.WriteInt(os, ary[i]);
	}
	public static int[] Deserialize_ints(java.io.InputStream @is) {
		int[] ary = new int[bririlin.unity.util.StreamUtil.ReadShort(@is)];
		for (int i = 0; i < ary.Length; i++) ary[i] = bririlin.unity.util.StreamUtil.ReadInt(@is);
		return ary;
	}
	public static void Serialize_rows(java.io.OutputStream os, Vector<int[]> rows) {
		bririlin.unity.util.StreamUtil.WriteShort(os, (short)rows.Size());
		for (int i = 0; i < rows.Size(); i++) Serialize_ints(os, rows.ElementAt(i));
	}
	public static void Deserialize_rows(java.io.InputStream @is, Vector<int[]> rows) {
		rows.RemoveAllElements();
		int count = bririlin.unity.util.StreamUtil.ReadShort(@is);
		for (int i = 0; i < count; i++) rows.Add(Deserialize_ints(@is));
	}

	/// <summary>0 ～ n-1 の乱数 (n が 0 以下なら 0)</summary>
	public static int Random(int n) {
		if(n <= 0) { return 0; }
		return random_.Next(n);
	}

	/// <summary>v を [a,b] から [c,d] へ線形に変換</summary>
	public static int RateConvert(int v, int a, int b, int c, int d) {
		return RateConvert(v, a, b, c, d, false);
	}

	public static int RateConvert(int v, int a, int b, int c, int d, bool clamp) {
		if(a == b) { return c; }
		if(clamp) { v = Math.Clamp(v, Math.Min(a, b), Math.Max(a, b)); }
		return (int)(c + (long)(d - c) * (v - a) / (b - a));
	}

	public static float RateConvert(float v, float a, float b, float c, float d, bool clamp) {
		if(a == b) { return c; }
		if(clamp) { v = Math.Clamp(v, Math.Min(a, b), Math.Max(a, b)); }
		return c + (d - c) * (v - a) / (b - a);
	}

	/// <summary>重みの配列から重みに比例した確率で添字を選ぶ</summary>
	public static int GetAryRateIndex2(int[] rates) {
		int sum = 0;
		for(int i = 0; i < rates.Length; i++) { sum += rates[i]; }
		int r = Random(sum);
		for(int i = 0; i < rates.Length; i++) {
			if(r < rates[i]) { return i; }
			r -= rates[i];
		}
		return 0;
	}

	/// <summary>2点間の距離</summary>
	public static float GetLenFrom2Pos(Vector3D a, Vector3D b) {
		float x = b.x_ - a.x_;
		float y = b.y_ - a.y_;
		float z = b.z_ - a.z_;
		return (float)Math.Sqrt(x * x + y * y + z * z);
	}

	/// <summary>ベクトルの角度 (0～359度)</summary>
	public static int GetDegressFromVec(int dx, int dy) {
		int deg = (int)Math.Round(Math.Atan2(dy, dx) * 180.0 / Math.PI);
		return (deg + 360) % 360;
	}

	/// <summary>矩形同士の当たり判定 (bottom が true なら y は下端)</summary>
	public static bool ChRectHitRect(int x, int y, int w, int h, int x2, int y2, int w2, int h2, bool bottom) {
		if(bottom) {
			y -= h;
			y2 -= h2;
		}
		return x < x2 + w2 && x2 < x + w && y < y2 + h2 && y2 < y + h;
	}

	/// <summary>v だけ動くと goal に届く(越える)か。届くなら pos を goal に置く</summary>
	public static bool Ch_movePointOver(Vector3D pos, Vector3D v, Vector3D goal) {
		float dx = goal.x_ - pos.x_;
		float dz = goal.z_ - pos.z_;
		if(dx * dx + dz * dz > v.x_ * v.x_ + v.z_ * v.z_) { return false; }
		pos.Set(goal.x_, pos.y_, goal.z_);
		return true;
	}

	/// <summary>直線 a1-a2 と直線 b1-b2 の交点 (xz 平面、平行なら a1)</summary>
	public static Vector3D GetCrossPoint(Vector3D a1, Vector3D a2, Vector3D b1, Vector3D b2) {
		float ax = a2.x_ - a1.x_, az = a2.z_ - a1.z_;
		float bx = b2.x_ - b1.x_, bz = b2.z_ - b1.z_;
		float den = ax * bz - az * bx;
		if(den == 0) { return new Vector3D(a1); }
		float t = ((b1.x_ - a1.x_) * bz - (b1.z_ - a1.z_) * bx) / den;
		return new Vector3D(a1.x_ + ax * t, 0, a1.z_ + az * t);
	}

	/// <summary>放物線の高さ: a*x*(time-x) (0 ≦ x ≦ time の外は 0)</summary>
	public static float GetParabolaValue(float a, float time, float x) {
		if(x <= 0 || x >= time) { return 0; }
		return a * x * (time - x);
	}

	/// <summary>from から to へ向かう直線上で to の手前 len の位置</summary>
	public static Vector3D GetPosFrom2Pos_Len(Vector3D from, Vector3D to, float len) {
		float l = GetLenFrom2Pos(from, to);
		if(l == 0) { return new Vector3D(to); }
		float r = len / l;
		return new Vector3D(to.x_ + (from.x_ - to.x_) * r, to.y_ + (from.y_ - to.y_) * r, to.z_ + (from.z_ - to.z_) * r);
	}

	/// <summary>ベクトル (x,y) を deg 度回転 (結果は x_, y_)</summary>
	public static Vector3D GetRotateVec(float x, int y, int deg) {
		double r = deg * Math.PI / 180.0;
		return new Vector3D((float)(x * Math.Cos(r) - y * Math.Sin(r)), (float)(x * Math.Sin(r) + y * Math.Cos(r)), 0);
	}

	/// <summary>divX×divY のマスから互いに margin マス以上離れた n マスを選ぶ (マス番号 = y*divX+x)</summary>
	public static Vector<int> Get_notOverLapPosList(Vector<int> list, int divX, int divY, int margin, int n) {
		if(list == null) { list = new Vector<int>(); }
		for(int k = 0; k < n; k++) {
			Vector<int> free = new Vector<int>();
			for(int p = 0; p < divX * divY; p++) {
				bool ok = true;
				for(int i = 0; i < list.Size(); i++) {
					int q = list.ElementAt(i);
					if(Math.Abs(q % divX - p % divX) < margin && Math.Abs(q / divX - p / divX) < margin) { ok = false; break; }
				}
				if(ok) { free.Add(p); }
			}
			if(free.Size() == 0) { break; }
			list.Add(free.ElementAt(Random(free.Size())));
		}
		return list;
	}
}
}
