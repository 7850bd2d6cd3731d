// The start: plays the host's part. It registers the scenes, loads Menu, then takes one command a
// line (click, tap, drag, wait, send, show, quit) and runs the frame loop between them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scenes.Register();
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Command(line);
		}
	}

	public static void Start() {
		Application.LoadLevel("Menu");
		Host.Frame();
		Settle();
	}

	// Two more frames after each command, so that a scene just loaded has started.
	static void Settle() {
		Host.Frame();
		Host.Frame();
	}

	public static void Command(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		if (words[0] == "click" && words.Length == 2) {
			Click(words[1]);
		} else if (words[0] == "tap" && words.Length == 3) {
			Press(Cell(words[1], words[2]), Cell(words[1], words[2]));
		} else if (words[0] == "drag" && words.Length == 5) {
			Press(Cell(words[1], words[2]), Cell(words[3], words[4]));
		} else if (words[0] == "wait" && words.Length == 2) {
			Host.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
		} else if (words[0] == "send" && words.Length >= 3) {
			GameObject target = GameObject.Find(words[1]);
			if (target == null) {
				Host.Write("no object " + words[1]);
			} else if (words.Length == 3) {
				target.SendMessage(words[2]);
			} else {
				target.SendMessage(words[2], string.Join(" ", words, 3, words.Length - 3));
			}
		} else if (words[0] == "show" && words.Length == 1) {
			Show();
		} else {
			Host.Write("commands: click NAME, tap COL ROW, drag COL ROW COL2 ROW2, wait SECONDS, send OBJECT METHOD [ARG], show, quit");
			return;
		}
		Settle();
	}

	static void Click(string buttonName) {
		foreach (GameObject go in Host.SceneObjects) {
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
				FieldInfo field = script.GetType().GetField("ButtonName");
				if (field != null && buttonName.Equals(field.GetValue(script))) {
					Host.Mouse(go, "OnMouseDown", Input.mousePosition);
					Host.Frame();
					Host.Mouse(go, "OnMouseUp", Input.mousePosition);
					return;
				}
			}
		}
		Host.Write("no button " + buttonName);
	}

	// A cell's centre on the board, as a point on the screen.
	static Vector3 Cell(string column, string row) {
		Vector3 world = new Vector3(int.Parse(column) * Scenes.GemWidth + Scenes.BoardLeft, int.Parse(row) * Scenes.GemWidth + Scenes.BoardBottom, 0);
		return Camera.main.WorldToScreenPoint(world);
	}

	// Presses on one cell, drags to the other if it differs, and lets go, on the board's collider.
	static void Press(Vector3 from, Vector3 to) {
		GameObject board = GameObject.Find("gameControl");
		Host.Mouse(board, "OnMouseDown", from);
		Host.Frame();
		if (to.x != from.x || to.y != from.y) {
			Host.Mouse(board, "OnMouseDrag", to);
			Host.Frame();
		}
		Host.Mouse(board, "OnMouseUp", to);
	}

	static void Show() {
		Host.Write("scene: " + Host.LoadedLevel);
		if (Host.LoadedLevel == "High") {
			Host.Write("best " + Digits("HighParent"));
		}
		if (Host.LoadedLevel != "Main") {
			return;
		}
		Host.Write("level " + Digits("LevelView") + "  score " + Digits("ScoreView") + "  best " + Digits("HighView") + "  hints " + Digits("hint_bg"));
		Host.Write("bar " + Math.Round(GameObject.Find("timeShow").transform.localScale.x * 400) + "/400");
		string[,] board = new string[8, 8];
		Transform gems = GameObject.Find("board").transform;
		for (int i = 0; i < gems.childCount; i++) {
			Gem gem = gems.GetChild(i).GetComponent<Gem>();
			int col, row;
			if (gem != null && !gem.Removed && OnBoard(gem.transform.position, 0, out col, out row)) {
				board[col, row] = "ABCDEFG"[gem.type] + " *@-|+".Substring(gem.bounsType, 1);
			}
		}
		for (int row = 7; row >= 0; row--) {
			string line = row + " ";
			for (int col = 0; col < 8; col++) {
				line += " " + (board[col, row] ?? "  ");
			}
			Host.Write(line);
		}
		Host.Write("   0  1  2  3  4  5  6  7");
		List<string> selected = new List<string>();
		List<string> hints = new List<string>();
		List<string> open = new List<string>();
		foreach (GameObject go in Host.SceneObjects) {
			int col, row;
			if (go.name == "select" && OnBoard(go.transform.position, 0, out col, out row)) {
				selected.Add(col + " " + row);
			} else if (go.name == "hint(Clone)" && OnBoard(go.transform.position, 1, out col, out row)) {
				hints.Add(col + " " + row);
			} else if (go.name.EndsWith("(Clone)") && Array.IndexOf(Scenes.Popups, go.name.Replace("(Clone)", "")) >= 0) {
				open.Add(go.name.Replace("(Clone)", ""));
			}
		}
		Host.Write("selected: " + string.Join(", ", selected) + "  hint: " + string.Join(", ", hints) + "  open: " + string.Join(", ", open));
	}

	// The cell under a point; the hint marks sit a little above their gem's centre.
	static bool OnBoard(Vector3 position, float raise, out int col, out int row) {
		col = (int)Math.Round((position.x - Scenes.BoardLeft) / Scenes.GemWidth);
		row = (int)Math.Round((position.y - Scenes.BoardBottom - raise) / Scenes.GemWidth);
		return col >= 0 && col < 8 && row >= 0 && row < 8;
	}

	// A number as its digit view shows it: the digits left on screen, read from left to right.
	static string Digits(string view) {
		SortedDictionary<float, int> shown = new SortedDictionary<float, int>();
		Transform places = GameObject.Find(view).transform;
		for (int i = 0; i < places.childCount; i++) {
			Transform place = places.GetChild(i);
			for (int digit = 0; digit < place.childCount; digit++) {
				if (Math.Abs(place.GetChild(digit).position.y - place.position.y) < 0.01f) {
					shown[place.position.x] = digit;
				}
			}
		}
		return string.Join("", shown.Values);
	}
}
