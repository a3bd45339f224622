// Plain stand-in for the Unity player: creates main.GameMain, calls Start() once, then Update() once a frame,
// and hands each frame's input lines (standard input, "FRAME COMMAND") to the input stand-ins.
using System;
using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace UnityHost {
	public static class Program {
		static readonly string[] KEYS = { "LEFT", "UP", "RIGHT", "DOWN", "SELECT" };

		public static int Main (string[] args) {
			int frames = args.Length > 0 ? int.Parse (args [0]) : 600;
			Dictionary<int, List<string>> input = new Dictionary<int, List<string>> ();
			if (Console.IsInputRedirected) {
				string line;
				while ((line = Console.In.ReadLine ()) != null) {
					string[] w = line.Trim ().Split (' ', 2);
					if (w.Length < 2 || !int.TryParse (w [0], out int f)) {
						continue;
					}
					if (!input.ContainsKey (f)) {
						input [f] = new List<string> ();
					}
					input [f].Add (w [1].Trim ());
				}
			}
			main.GameMain game = new main.GameMain ();
			game.Start ();
			for (int f = 0; f < frames; f++) {
				int keys = 0, soft = 0;
				bool touched = false;
				int tx = 0, ty = 0;
				if (input.TryGetValue (f, out List<string> cmds)) {
					foreach (string cmd in cmds) {
						string[] w = cmd.Split (' ', StringSplitOptions.RemoveEmptyEntries);
						if (w [0] == "key" && w.Length > 1) {
							int k = Array.IndexOf (KEYS, w [1]);
							if (k >= 0) {
								keys |= 65536 << k;
							}
						} else if (w [0] == "soft" && w.Length > 1) {
							soft |= 1 << int.Parse (w [1]);
						} else if (w [0] == "touch" && w.Length > 2) {
							touched = true;
							tx = int.Parse (w [1]);
							ty = int.Parse (w [2]);
						}
					}
				}
				Canvas.GetInstance ().SetFrameInput (keys, soft);
				SurfaceBase.SetFrameTouch (touched, tx, ty);
				game.Update ();
			}
			return 0;
		}
	}
}
