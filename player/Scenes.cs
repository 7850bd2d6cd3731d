// The host's part that the Unity scene files played: builds the Menu, Main, High and Help scenes in
// code, with the objects, names, components and prefabs that the scripts look up or are wired
// with. All art is blank: sprites are empty renderers and animations only carry their events.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Board geometry shared with Program's Cell and OnBoard: the centre of cell (col, row) is at x =
/// col * 2.35 - 8.2, y = row * 2.35 - 8.74, so cell 3 2 sits at (-1.15, -4.04).
/// </summary>
public static class Scenes {
	public const float GemWidth = 2.35f;
	public const float BoardLeft = -8.2f;
	public const float BoardBottom = -8.74f;

	// The windows and popups that show lists when they are open.
	public static readonly string[] Popups = { "GameOver", "Pause", "Record", "NoMore", "Completed", "Good", "AweSome", "Excellent" };

	/// <summary>
	/// Each builder is filed under the name that Application.LoadLevel is given, so registration
	/// has to come before Program.Start loads Menu.
	/// </summary>
	public static void Register() {
		Host.RegisterScene("Menu", MenuScene);
		Host.RegisterScene("Main", MainScene);
		Host.RegisterScene("High", HighScene);
		Host.RegisterScene("Help", HelpScene);
	}

	static void MenuScene() {
		MainCamera();
		// Made through Host.Prefab as a template rather than a scene object, and handed to
		// MenuControl through AndInterface.
		GameObject andInterface = Host.Prefab(new GameObject("AndroidInterface"));
		andInterface.AddComponent<AndroidInterface>();
		MenuControl control = Control<MenuControl>("gameControl");
		control.AndInterface = andInterface;
		AudioSource music = new GameObject("MenuMusic").AddComponent<AudioSource>();
		music.clip = new AudioClip("MenuMusic");
		// With a null parent the buttons sit at the top level; each object's name is also its
		// ButtonName, which is what Program.Click matches.
		Buttons<MenuButton>(null, "play", "high", "Help", "more", "rank");
	}

	static void HighScene() {
		MainCamera();
		Control<HighControl>("highControl");
		DigitView("HighParent", "High", 6, new Vector3(0, 4, 0)).centerMove = true;
		Buttons<HighButton>(null, "submit", "more", "back");
	}

	static void HelpScene() {
		MainCamera();
		Control<HelpControl>("helpControl");
		Buttons<HelpButton>(null, "back", "submit", "more");
	}

	static void MainScene() {
		MainCamera();
		GameControl game = Control<GameControl>("gameControl");
		// Program.Press sends its mouse messages to this object, so it needs the Collider2D;
		// Program.Show reads the children of the board object as the gems.
		game.gameObject.AddComponent<Collider2D>();
		game.game = new GameObject("board");
		game.gem = GemPrefab();
		game.BombExplosion = Prefab<MeshRenderer>("BombExplosion");
		game.BombExplosion.gameObject.AddComponent<Explosion>();
		game.LightShow = Effect("LightShow", null, 0);
		game.LightShow.gameObject.AddComponent<lightShowScipt>();
		game.BombShow = Effect("BombShow", "Remove", 0.5f);
		game.popnum = Prefab<PopScore>("PopScore");
		game.popnum.Num = new Animator[10];
		for (int i = 0; i < 10; i++) {
			game.popnum.Num[i] = Effect("pop" + i, null, 0);
		}
		game.hint_link = Effect("hint", null, 0);
		game.record_link = Effect("Record", null, 0);
		// An effect given "Remove" and a time sends Remove to its own object once that many
		// seconds have passed, for the removeObj that Effect adds; effects given null send
		// nothing.
		game.NoMore_link = Effect("NoMore", "Remove", 1.5f);
		game.Completed_link = Effect("Completed", "Remove", 1.5f);
		game.Splash_link = Effect("Splash", "Remove", 0.5f);
		game.Good_link = Effect("Good", "Remove", 1f);
		game.AweSome_link = Effect("AweSome", "Remove", 1f);
		game.Excellect_link = Effect("Excellent", "Remove", 1f);
		// The GameOver and Pause windows are templates with their buttons parented under them, so
		// those buttons belong to the template and not to the scene.
		game.GameOver_link = Host.Prefab(new GameObject("GameOver"));
		Buttons<MainButton>(game.GameOver_link.transform, "PlayAgain", "BackMenu", "SubmitScore");
		game.pause_link = Host.Prefab(new GameObject("Pause"));
		Buttons<MainButton>(game.pause_link.transform, "Resume", "BackMenu");

		Buttons<MainButton>(null, "Search", "Pause", "More");
		// Here the object name and the ButtonName differ: Program.Click looks for gamemusic and
		// gamesound, not musicB or soundB.
		Button<MainButton>(null, "musicB", "gamemusic").AddComponent<Animator>();
		Button<MainButton>(null, "soundB", "gamesound").AddComponent<Animator>();
		new GameObject("MusicControl").AddComponent<AudioSource>().clip = new AudioClip("MainMusic");
		DigitView("HighView", "HighScore", 6, new Vector3(4, 12, 0));
		DigitView("ScoreView", "Score", 6, new Vector3(4, 14, 0));
		DigitView("LevelView", "Level", 2, new Vector3(-6, 14, 0));
		DigitView("hint_bg", "Hint", 1, new Vector3(-6, 12, 0));
		// The selection mark starts far off the board: OnBoard gives column round((100 + 8.2) /
		// 2.35) = 46, past 7, so show lists no selection until the mark is moved.
		new GameObject("select").AddComponent<SpriteRenderer>().transform.position = new Vector3(100, 100, 0);
		// Program.Show prints this object's localScale.x times 400 as the time bar.
		new GameObject("timeShow").AddComponent<GameTimer>();
	}

	static void MainCamera() {
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<ScreenAdaptation>();
	}

	// A scene's control object, with its AudioSource and every clip it is wired with.
	static T Control<T>(string name) where T : MonoBehaviour, new() {
		GameObject control = new GameObject(name);
		control.AddComponent<AudioSource>();
		T script = control.AddComponent<T>();
		// Each public AudioClip field gets a clip named after the field, and each AudioClip[]
		// field gets eight clips named by field and index, so a field named pop gets pop0 to pop7;
		// these names appear on the sound and music lines.
		foreach (FieldInfo field in typeof(T).GetFields()) {
			if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(script, new AudioClip(field.Name));
			} else if (field.FieldType == typeof(AudioClip[])) {
				AudioClip[] clips = new AudioClip[8];
				for (int i = 0; i < clips.Length; i++) {
					clips[i] = new AudioClip(field.Name + i);
				}
				field.SetValue(script, clips);
			}
		}
		return script;
	}

	static void Buttons<T>(Transform parent, params string[] names) where T : MonoBehaviour, new() {
		foreach (string name in names) {
			Button<T>(parent, name, name);
		}
	}

	static GameObject Button<T>(Transform parent, string name, string buttonName) where T : MonoBehaviour, new() {
		GameObject button = new GameObject(name);
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<Collider2D>();
		// T must declare a public field named ButtonName; without one GetField gives null and this
		// line throws.
		typeof(T).GetField("ButtonName").SetValue(button.AddComponent<T>(), buttonName);
		button.transform.parent = parent;
		return button;
	}

	static T Prefab<T>(string name) where T : Component, new() {
		return Host.Prefab(new GameObject(name)).AddComponent<T>();
	}

	// A sprite animation; one with an event method carries removeObj, which the event calls.
	static Animator Effect(string name, string eventMethod, float eventTime) {
		Animator effect = Prefab<Animator>(name);
		effect.gameObject.AddComponent<SpriteRenderer>();
		effect.eventMethod = eventMethod;
		effect.eventTime = eventTime;
		if (eventMethod != null) {
			effect.gameObject.AddComponent<removeObj>();
		}
		return effect;
	}

	static Gem GemPrefab() {
		Gem gem = Prefab<Gem>("Gem");
		// Seven backgrounds, gem0 to gem6, one per gem type; Program.Show prints types 0 to 6 as
		// the letters A to G.
		gem.bgs = new Animator[7];
		for (int i = 0; i < gem.bgs.Length; i++) {
			gem.bgs[i] = Effect("gem" + i, null, 0);
		}
		gem.Bomb = Effect("Bomb", null, 0);
		gem.Bomb2 = Effect("Bomb2", null, 0);
		gem.Light = Effect("Light", null, 0);
		gem.DirectAinima = Effect("DirectAinima", null, 0);
		return gem;
	}

	static GameScoreScript DigitView(string name, string kind, int places, Vector3 position) {
		GameObject[] digits = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			digits[i] = Host.Prefab(new GameObject("digit" + i));
			digits[i].AddComponent<SpriteRenderer>();
		}
		Num num = Prefab<Num>("Num");
		// All four digit arrays of Num share the same ten templates, so whichever one the view
		// picks by its kind finds digit0 to digit9; Program.Digits takes a child's index under a
		// place as the digit it shows.
		num.ScoreNum = num.LevelNum = num.HintNum = num.HighScoreNum = digits;
		GameScoreScript view = new GameObject(name).AddComponent<GameScoreScript>();
		view.transform.position = position;
		view.num = num;
		view.Name = kind;
		view.wei = places;
		view.align = "right";
		return view;
	}
}
