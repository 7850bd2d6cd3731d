/*
 * Drives whole games through the player's commands and checks what they print and how the board,
 * score, bar and saved best change. Most tests start with Play, which clicks play, waits for the
 * board to drop in and then recolours every gem from one of the fixed layouts. At, Count and Bar
 * read the scene back, and Run returns only the lines its own commands wrote. Host.Frame steps
 * single frames where a wait would run past a sound. Reflection reads the private bonus penalty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MainTests : PlayerTest {
	// No run of three and no move: the colours repeat every six columns, rows alternate.
	static readonly string[] NoMove = {
		"DEFABCDE", "ABCDEFAB", "DEFABCDE", "ABCDEFAB", "DEFABCDE", "ABCDEFAB", "DEFABCDE", "ABCDEFAB" };

	// As NoMove, but swapping (2,1) and (2,0) makes three A at the left of the bottom row.
	static readonly string[] OneMatch = {
		"DEFABCDE", "ABCDEFAB", "DEFABCDE", "ABCDEFAB", "DEFABCDE", "ABCDEFAB", "DEAABCDE", "AACDEFAB" };

	// As OneMatch, and once the three A are cleared, the D that drop in make three more; the B at
	// the top right keep a move on the board, without which a ready match is not looked for.
	static readonly string[] Cascade = {
		"DEFABBDB", "ABCDEFAB", "DEFABCDE", "ABCDEFAB", "DEFABCDE", "ABCDEFAB", "EDAABCDE", "AADDEFAB" };

	/// <summary>
	/// The 3 s wait matters: Layout calls At on all 64 cells, and At returns null for an empty
	/// cell, which would throw. Taps are also ignored before then.
	/// </summary>
	void Play(params string[] layout) {
		Run("click play", "wait 3");
		Layout(layout);
	}

	/// <summary>
	/// Clones carry the "(Clone)" suffix, so a name like PopScore(Clone) counts only the spawned
	/// score popups.
	/// </summary>
	int Count(string name) {
		return Host.SceneObjects.Count(go => go.name == name);
	}

	/// <summary>
	/// Multiplying the x scale by 400 puts the bar on the same 0 to 400 range that show prints as
	/// bar n/400.
	/// </summary>
	float Bar() {
		return GameObject.Find("timeShow").transform.localScale.x * 400;
	}

	[Fact]
	public void ALevelStartsAtOneWithAPlayableBoardAndTakesNoTapsUntilItHasDroppedIn() {
		// The callback stores a best of 250 before play, so the status line shows it beside a
		// fresh score of 0.
		string screen = Run("send AndroidManager LeaderBoardScoreCallback 250", "click play", "show");
		Assert.Contains("level 1  score 0  best 250  hints 3", screen);
		Assert.Contains("bar 10/400", screen);
		// i only goes up to 5, so i+2 stays inside the 8 cells. The second assertion swaps the
		// indices to check columns the same way.
		for (int row = 0; row < 8; row++) {
			for (int i = 0; i < 6; i++) {
				Assert.False(At(i, row).type == At(i + 1, row).type && At(i, row).type == At(i + 2, row).type);
				Assert.False(At(row, i).type == At(row, i + 1).type && At(row, i).type == At(row, i + 2).type);
			}
		}
		// Taps at 0 s and 1.5 s are both ignored while the board drops in. One at 2.5 s selects.
		Assert.DoesNotContain("selectClip", Run("tap 0 0", "wait 1.5", "tap 0 0"));
		Assert.Contains("selectClip", Run("wait 1", "tap 0 0"));
		// Search still finds a hint, so the dealt board has at least one move.
		Assert.Contains("hint: ", Run("click Search", "show"));
	}

	[Fact]
	public void TwoTapsThatMakeAMatchClearScoreDropTheColumnAndCascade() {
		Play(Cascade);
		Gem above = At(0, 1);
		// Swapping (2,1) and (2,0) makes A A A on the bottom row. After 0.6 s the first clear has
		// happened, but the D cascade has not yet sounded.
		string lines = Run("tap 2 1", "tap 2 0", "wait 0.6");
		Assert.Contains("sound: swapClip", lines);
		Assert.Contains("sound: match0", lines);
		// Three gems cleared gives three popups and 30 points, so 10 each in this first clear.
		Assert.Equal(3, Count("PopScore(Clone)"));
		Assert.Equal(30, Game.GameScore);
		// The gem from (0,1) falls into (0,0) as the same object rather than a new one.
		Assert.Same(above, At(0, 0));
		// The cascade takes the score from 30 to 90, twice the first clear's points.
		lines = Run("wait 1", "show");
		Assert.Contains("sound: match1", lines);
		Assert.Contains("score 90", lines);
		Run("wait 1");
		Assert.Equal(0, Count("PopScore(Clone)"));
		// i % 8 is the column and i / 8 the row, so every one of the 64 cells must hold a gem
		// again.
		Assert.Equal(64, Enumerable.Range(0, 64).Count(i => At(i % 8, i / 8) != null));
	}

	[Fact]
	public void ADragSwapsLikeTwoTaps() {
		Play(OneMatch);
		// Dragging from (2,1) to (2,0) is the same swap as the two taps in the cascade test.
		Assert.Contains("sound: match0", Run("drag 2 1 2 0", "wait 1"));
		Assert.Equal(30, Game.GameScore);
	}

	[Fact]
	public void ASwapWithoutAMatchGoesBackAndAFarTapMovesTheSelection() {
		Play(NoMove);
		Gem left = At(4, 4);
		// Swapping (4,4) and (5,4) on NoMove makes no run, so the wrong-match sound plays and the
		// gem ends back at (4,4).
		Assert.Contains("sound: matchWrongClip", Run("tap 4 4", "tap 5 4", "wait 1"));
		Assert.Same(left, At(4, 4));
		// (5,5) is not next to (0,0), so the second tap moves the selection instead of swapping.
		Assert.Contains("selected: 5 5", Run("tap 0 0", "tap 5 5", "show"));
	}

	[Theory]
	[InlineData("AACAEFAB", new[] { 1, 3, 4, 5 })]
	[InlineData("AACAAFAB", new[] { 2 })]
	public void FourInAGroupOrFiveInALineLeaveABonusWhereThePlayerTouched(string bottom, int[] bonuses) {
		// Keeps OneMatch's upper seven rows and replaces the bottom one. After the swap, AACAEFAB
		// gives four A in a line, where bonus 1, 3, 4 or 5 is accepted. AACAAFAB gives five A in a
		// line, which must give bonus 2.
		Play(OneMatch.Take(7).Append(bottom).ToArray());
		Run("tap 2 1", "tap 2 0", "wait 1");
		// The bonus is left at (2,0), the cell of the second tap, and not on the matched gem
		// beside it.
		Assert.Contains(At(2, 0).bounsType, bonuses);
		Assert.Equal(0, At(1, 0).bounsType);
	}

	[Theory]
	[InlineData(1, "BombClip", "BombExplosion(Clone)", 1)]
	[InlineData(2, "lightClip", "LightShow(Clone)", 14)]
	[InlineData(3, "romBomb", "BombShow(Clone)", 2)]
	[InlineData(4, "romBomb", "BombShow(Clone)", 2)]
	[InlineData(5, "romBomb", "BombShow(Clone)", 4)]
	public void AMatchedBonusClearsItsAreaWithItsEffectAndTakesBackPenalty(int bonus, string sound, string effect, int effects) {
		Play(OneMatch);
		// (1,0) is one of the three A the swap clears, so this bonus is matched at once.
		At(1, 0).bounsType = bonus;
		Run("tap 2 1", "tap 2 0");
		// Each gem's cell is recorded before clearing, because At skips removed gems and cleared
		// cells are refilled.
		Dictionary<Gem, int[]> cells = new Dictionary<Gem, int[]>();
		for (int i = 0; i < 64; i++) {
			cells[At(i % 8, i / 8)] = new[] { i % 8, i / 8 };
		}
		Vector3 camera = Camera.main.transform.position;
		FieldInfo penalty = typeof(GameControl).GetField("mBonusPenalty", BindingFlags.NonPublic | BindingFlags.Instance);
		float before = 0;
		// Keeps the penalty from the frame before the effect's sound is printed, so the assertion
		// compares it with the value just after.
		while (!Output.Contains("sound: " + sound)) {
			before = (float)penalty.GetValue(Game);
			Host.Frame();
		}
		Assert.True((float)penalty.GetValue(Game) < before);
		Assert.Equal(effects, Count(effect));
		Run("wait 0.1");
		// Only bonus 1 has moved the camera 0.1 s later. By 0.6 s its x is back where it started.
		Assert.Equal(bonus == 1, Camera.main.transform.position.x != camera.x || Camera.main.transform.position.y != camera.y);
		Run("wait 0.5");
		Assert.Equal(camera.x, Camera.main.transform.position.x);
		foreach (KeyValuePair<Gem, int[]> cell in cells) {
			int col = cell.Value[0], row = cell.Value[1];
			// Areas by bonus: 1 is columns 0 to 2 of rows 0 and 1, 2 is every gem of type 0 (A), 3
			// is the bottom row, 4 is column 1, and 5 is both of those. A recorded gem must be
			// removed exactly when it lies in its area.
			bool inArea = bonus == 1 ? col <= 2 && row <= 1 : bonus == 2 ? cell.Key.type == 0
				: bonus == 3 ? row == 0 : bonus == 4 ? col == 1 : row == 0 || col == 1;
			Assert.Equal(inArea, cell.Key.Removed);
		}
	}

	[Fact]
	public void ABonusInsideAnotherBonusAreaHoldsTheBoardUntilItsOwnAreaIsCleared() {
		Play(OneMatch);
		At(1, 0).bounsType = 1;
		At(0, 1).bounsType = 1;
		Run("tap 2 1", "tap 2 0");
		while (!Output.Contains("sound: match2")) {
			Host.Frame();
		}
		// One check for cascades, and taps, only 0.8 s after the second bomb's area is cleared.
		string lines = Run("wait 0.7", "tap 7 7");
		Assert.DoesNotContain("sound: match", lines);
		Assert.DoesNotContain("selectClip", lines);
		Assert.Contains("selectClip", Run("wait 3", "tap 7 7"));
	}

	[Fact]
	public void SelectingGemsWithoutSwappingDoesNotHoldTheBar() {
		Play(NoMove);
		// A hundred taps 0.1 s apart span 10 s, long enough for a first level's bar to run out
		// however many selections come.
		for (int i = 0; i < 100; i++) {
			Run("tap 7 7", "wait 0.1");
		}
		Assert.Contains("sound: GameOverClip", Output);
	}

	[Fact]
	public void AnEmptyBarEndsTheGameAndSavesTheBest() {
		Play(OneMatch);
		// One match first, so the score is a nonzero 30 when the 60 s wait empties the bar.
		Run("tap 2 1", "tap 2 0", "wait 1");
		string lines = Run("wait 60", "show");
		Assert.Contains("sound: GameOverClip", lines);
		Assert.Contains("bar 0/400", lines);
		Assert.Contains("open: GameOver", lines);
		Assert.Equal(Game.GameScore, PlayerPrefs.GetInt("HIGHSCORES"));
		// Once the game is over, taps are no longer taken.
		Assert.DoesNotContain("selectClip", Run("wait 1", "tap 0 0"));
	}

	[Fact]
	public void AFullBarCompletesTheLevelAndTheTenthLevelBringsASeventhColour() {
		Play(NoMove);
		// Starting from level 8 with 1000 added, the bar fills and the level becomes 9.
		Game.LevelNum = 8;
		Game.GameScore += 1000;
		string lines = Run("wait 10", "show");
		Assert.Contains("sound: levelUpClip", lines);
		Assert.Equal(1000, PlayerPrefs.GetInt("HIGHSCORES"));
		Assert.Contains("level 9  score 1000", lines);
		// Board lines of show begin with a digit and run past 20 characters. None may contain G,
		// the letter of type 6.
		Assert.DoesNotContain("G", string.Join("", lines.Split('\n').Where(line => line.Length > 20 && char.IsDigit(line[0]))));
		// A much larger score fills the bar again, and at level 10 the test expects some gem of
		// type 6.
		Game.GameScore += 100000;
		Assert.Contains("level 10", Run("wait 10", "show"));
		Assert.Contains(Enumerable.Range(0, 64), i => At(i % 8, i / 8).type == 6);
	}

	[Fact]
	public void SearchShowsARealMoveOnceUntilTheNextSelection() {
		Run("click play", "wait 3");
		string lines = Run("click Search", "show");
		Assert.Contains("sound: HintClip", lines);
		Assert.Contains("hints 2", lines);
		// The 8 characters after "hint: " are two cells, as "c r, c r". Splitting on the comma,
		// then trimming the leading space, gives two tap targets.
		string hint = lines.Substring(lines.IndexOf("hint: ") + 6, 8);
		// A second Search before any new selection plays nothing. The hint count seen afterwards
		// shows none was spent.
		Assert.DoesNotContain("HintClip", Run("click Search"));
		lines = Run("tap 7 7", "click Search", "show");
		Assert.Contains("hints 1", lines);
		Assert.Contains("hint: " + hint, lines);
		string[] cells = hint.Split(',');
		Assert.Contains("sound: match0", Run("tap " + cells[0], "tap " + cells[1].Trim(), "wait 1"));
	}

	[Fact]
	public void PauseStopsTheBoardAndTheTickerUntilResume() {
		Play(NoMove);
		string lines = Run("click Pause", "wait 1", "show");
		Assert.Contains("open: Pause", lines);
		Assert.Contains("android: onEvent(\"Interstitial\", \"\")", lines);
		float bar = Bar();
		// While paused, taps are not taken and the bar does not change over 3 s.
		Assert.DoesNotContain("selectClip", Run("tap 0 0", "wait 3"));
		Assert.Equal(bar, Bar());
		lines = Run("click Resume", "wait 1", "show");
		Assert.DoesNotContain("open: Pause", lines);
		Assert.NotEqual(bar, Bar());
		Assert.Contains("selectClip", Run("tap 0 0"));
	}

	[Fact]
	public void TheGameOverWindowPlaysAgainSubmitsAndGoesBackToMenu() {
		Play(OneMatch);
		Run("tap 2 1", "tap 2 0", "wait 60");
		// Two SubmitScore clicks must produce only one submission of 30 anywhere in the output.
		string lines = Run("click SubmitScore", "click SubmitScore", "click PlayAgain", "wait 3", "show");
		Assert.Single(Output.Split('\n'), line => line.Contains("\"SubmitScore\", \"30\""));
		Assert.Contains("level 1  score 0  best 30", lines);
		Assert.DoesNotContain("open: GameOver", lines);
		// The new game's bar is the first level's again, so it runs out as soon as a first game's.
		Assert.Contains("sound: GameOverClip", Run("wait 11"));
		Assert.Contains("scene: Menu", Run("click BackMenu"));
	}

	[Fact]
	public void ANewBestShowsTheRecordPopupOnceAGameAndIsSavedOnLeaving() {
		Run("send AndroidManager LeaderBoardScoreCallback 20");
		Play(OneMatch);
		// With a stored best of 20, the first clear's 30 is a new best within 0.7 s.
		string lines = Run("tap 2 1", "tap 2 0", "wait 0.7", "show");
		Assert.Contains("sound: RecordClip", lines);
		Assert.Contains("open: Record", lines);
		Assert.DoesNotContain("open: Record", Run("wait 2", "show"));
		// Recolouring to OneMatch allows a second match in the same game. Its higher score does
		// not bring the popup back.
		Layout(OneMatch);
		Assert.DoesNotContain("RecordClip", Run("tap 2 1", "tap 2 0", "wait 1"));
		int score = Game.GameScore;
		Run("click Pause", "wait 1", "click BackMenu");
		Assert.Equal(score, PlayerPrefs.GetInt("HIGHSCORES"));
	}

	[Fact]
	public void WithNoMoveLeftANewBoardIsDealtAndTheScoreAndBarKept() {
		Play(OneMatch);
		Run("tap 2 1", "tap 2 0", "wait 1");
		// After the first match the board is recoloured to NoMove, so a no-move state is found
		// within 1.2 s.
		Layout(NoMove);
		string lines = Run("wait 1.2", "show");
		Assert.Contains("sound: NoMoreMoveClip", lines);
		Assert.Contains("open: NoMore", lines);
		float bar = Bar();
		Gem old = At(0, 0);
		lines = Run("wait 3", "show");
		Assert.Contains("score 30", lines);
		Assert.Equal(bar, Bar());
		// A new board of new gem objects is dealt, while the score of 30 and the bar's length stay
		// as they were.
		Assert.NotSame(old, At(0, 0));
		Assert.Equal(64, Enumerable.Range(0, 64).Count(i => At(i % 8, i / 8) != null));
	}

	[Fact]
	public void MusicAndSoundToggleAndTheSettingHoldsInTheOtherScenes() {
		Play(NoMove);
		Run("click gamemusic", "click gamesound");
		Assert.True(GameObject.Find("MusicControl").audio.mute);
		Assert.False(GameData.music);
		// With sound off, neither the tap, the pause nor the way back to Menu prints a sound line.
		Assert.DoesNotContain("sound:", Run("tap 0 0", "click Pause", "wait 1", "click BackMenu"));
		Assert.True(GameObject.Find("MenuMusic").audio.mute);
		Assert.DoesNotContain("sound:", Run("click high", "click back", "click Help", "click back"));
		Assert.DoesNotContain("music:", Output.Substring(Output.LastIndexOf("scene: Menu")));
		// Toggling both again in a new game unmutes the music and brings back button sounds.
		Run("click play", "click gamemusic", "click gamesound");
		Assert.False(GameObject.Find("MusicControl").audio.mute);
		Assert.Contains("sound: ButtonClip", Run("click More"));
	}

	[Fact]
	public void MoreAsksTheActivityForMoreGames() {
		Assert.Contains("android: onEvent(\"MoreGame\", \"\")", Run("click play", "click More"));
	}
}
