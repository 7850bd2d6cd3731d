/*
 * Checks the menu, high-score and help scenes and the AndroidManager callbacks by what they send
 * to the activity and what they keep as the best score. Each test begins from a fresh program run
 * on the menu. Restart in the second test starts again from only the saved settings, so the best
 * it shows must come from storage.
 */
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest {
	[Fact]
	public void MenuPlaysItsMusicMakesOneAndroidManagerAndOpensEachScene() {
		Assert.Contains("music: MenuMusic", Output);
		string lines = Run("click more", "click rank", "click high", "click back", "click Help", "click back");
		Assert.Contains("android: onEvent(\"MoreGame\", \"\")", lines);
		Assert.Contains("android: onEvent(\"ShowLeaderBoard\", \"\")", lines);
		Assert.Contains("scene: High", lines);
		Assert.Contains("scene: Help", lines);
		// Visiting High and Help and coming back must still leave only one AndroidManager.
		Assert.Single(Host.SceneObjects, go => go.name == "AndroidManager");
		Assert.Contains("scene: Main", Run("click play"));
	}

	[Fact]
	public void HighShowsTheStoredBestAfterARestartAndSubmitsEachNewBestOnce() {
		Run("send AndroidManager LeaderBoardScoreCallback 905");
		Restart();
		Assert.Contains("best 905", Run("click high", "show"));
		// Submitting the same best a second time gives the toast instead of another SubmitScore. A
		// higher best of 906 allows submitting again.
		string lines = Run("click submit", "click submit", "click more");
		Assert.Single(Output.Split('\n'), line => line.Contains("\"SubmitScore\", \"905\""));
		Assert.Contains("\"TostMessage\", \"You Score is zero or You had Submited you HighScore\"", lines);
		Assert.Contains("\"MoreGame\"", lines);
		Run("click back", "send AndroidManager LeaderBoardScoreCallback 906", "click high", "click submit");
		Assert.Contains("\"SubmitScore\", \"906\"", Output);
		Assert.Contains("scene: Menu", Run("click back"));
	}

	[Fact]
	public void SubmitWithNoScoreGivesTheToast() {
		// With nothing stored, best shows 0, and submit only toasts.
		string lines = Run("click high", "show", "click submit");
		Assert.Contains("best 0", lines);
		Assert.Contains("TostMessage", lines);
		Assert.DoesNotContain("SubmitScore", lines);
	}

	[Fact]
	public void HelpGoesBackToMenuAndItsOtherButtonsOnlyLog() {
		string lines = Run("click Help", "click submit", "click more");
		Assert.Contains("log: menuButtonhandle==submit", lines);
		Assert.Contains("log: menuButtonhandle==more", lines);
		Assert.DoesNotContain("android:", lines);
		Assert.Contains("scene: Menu", Run("click back"));
	}

	[Fact]
	public void AndroidCallbacksKeepAHigherValidScoreAndReachTheActivity() {
		// Of 900, a non-number and the lower 50, only 900 is kept.
		Run("send AndroidManager LeaderBoardScoreCallback 900", "send AndroidManager LeaderBoardScoreCallback abc",
			"send AndroidManager LeaderBoardScoreCallback 50");
		Assert.Equal(900, PlayerPrefs.GetInt("HIGHSCORES"));
		string lines = Run("send AndroidManager ShowShare", "send AndroidManager ShowFaceBook", "send AndroidManager ShowTwitter",
			"send AndroidManager ShowFeedBack", "send AndroidManager ShowAd", "send AndroidManager HideAd",
			"send AndroidManager TostMessage well done");
		foreach (string call in new[] { "Share", "FaceBook", "Twitter", "FeedBack", "ShowAds", "HideAds" }) {
			Assert.Contains("android: onEvent(\"" + call + "\", \"\")", lines);
		}
		Assert.Contains("android: onEvent(\"TostMessage\", \"well done\")", lines);
	}

	[Fact]
	public void BestScoreOnlyRisesAndANewBestAllowsSubmittingAgain() {
		// Saving 50 when the stored best is 50 leaves canSubmit false, while 60 sets it true.
		// getHighScore still returns 60 after the stored value is set to 10.
		PlayerPrefs.SetInt("HIGHSCORES", 50);
		GameData.canSubmit = false;
		GameData.saveHighScore(50);
		Assert.False(GameData.canSubmit);
		GameData.saveHighScore(60);
		Assert.True(GameData.canSubmit);
		PlayerPrefs.SetInt("HIGHSCORES", 10);
		Assert.Equal(60, GameData.getHighScore());
	}
}
