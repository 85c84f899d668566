/*
 * Plays a bout and its pause menu through Host commands after the menu taps that reach the fight
 * scene, checking health and energy, time scale, scene changes and logged GameCenter calls. The
 * helpers fetch a fighter's health component by name and repeat Punch taps. The multiplayer test
 * restarts the game to connect a peer before pausing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	void ToFight()
	{
		Start();
		Run("tap TapToContinue", "tap Next", "tap SceneNext");
	}

	static HeathManager Fighter(string name) { return Get<PlayerController>(name).healthManager; }

	static void Punches(int count) { for (int i = 0; i < count; i++) Run("tap Punch"); }

	[Fact]
	public void BoutGoesFromKnockdownAndGetUpToTheCountOfTen()
	{
		ToFight();
		HeathManager player = Fighter("Player"), opponent = Fighter("Opponent");
		// Blocking on 2 energy still leaves the player recovering into 15–18 after a wait of 1.
		player.Energy = 2;
		player.BlockAndLoseEnergy();
		Run("wait 1");
		Assert.InRange(player.Energy, 15f, 18f);
		// At 19.8 energy a punch does not land; at 100 it takes 3 health and costs both fighters
		// about one energy.
		player.Energy = 19.8f;
		Punches(1);
		Assert.Equal(100, opponent.Health);
		player.Energy = 100;
		Punches(1);
		Assert.Equal(97, opponent.Health);
		Assert.InRange(player.Energy, 99f, 99.1f);
		Assert.InRange(opponent.Energy, 99f, 99.1f);
		// 33 more punches give 97 − 33×3 = −2, expected as 0: the first knockdown.
		Punches(33);
		Assert.Equal(0, opponent.Health);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(Get<Animation>("Opponent").IsPlaying("Fall"));
		Assert.Equal("1", Get<TextMesh>("Count").text);
		// Slow motion at 0.1 ends within 4; after 10.5 more the opponent is up with 50 health.
		Run("wait 4");
		Assert.Equal(1f, Time.timeScale);
		Run("wait 10.5");
		Assert.False(Shown("CountDown") || opponent._cantControl);
		Assert.Equal(50, opponent.Health);
		Assert.InRange(opponent.Energy, 50f, 52f);
		// 17 punches give 50 − 17×3 = −1, again 0; this time the count runs to 10 and ends the
		// bout.
		Punches(17);
		float before = GameTimeController.instance.GetTime();
		Run("wait 13");
		Assert.Equal("10", Get<TextMesh>("Count").text);
		Assert.False(Get<PlayerController>("Player").enabled || Get<PlayerController>("Opponent").enabled);
		Assert.True(Get<Animation>("Player").IsPlaying("FinishingMove_Act"));
		Assert.True(Get<AudioSource>("GameManager").isPlaying);
		float after = GameTimeController.instance.GetTime();
		// The bracket holds because 1000 / ln t shrinks as game time t grows: at t = 100 it is
		// about 1000 / 4.605 ≈ 217.
		Assert.InRange(PlayerPrefs.GetInt("Score"), Mathf.RoundToInt(1000 / Mathf.Log(after)), Mathf.RoundToInt(1000 / Mathf.Log(before)));
		Assert.False(Shown("GameOverScreen"));
		// A pause and resume after the bout must not bring up the pause screen.
		Run("wait 12", "pause", "resume");
		Assert.Equal("Player890 wins!", Get<TextMesh>("Winner").text);
		Assert.False(Shown("PauseScreen"));
	}

	[Fact]
	public void PauseFreezesTimeAndItsButtonsResumeSoundReplayAndGoHome()
	{
		ToFight();
		Run("key Escape");
		Assert.True(Shown("PauseScreen"));
		Assert.Equal(0, Time.timeScale);
		// While paused, a Punch tap does nothing and Escape resumes.
		Run("tap Punch", "key Escape");
		Assert.Equal(100, Fighter("Opponent").Health);
		Assert.False(Shown("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
		Run("tap Pause", "tap SoundOn");
		Assert.False(Constants.isSoundOn);
		Assert.True(Shown("SoundOff"));
		Run("tap SoundOff", "tap More");
		Assert.True(Constants.isSoundOn);
		Assert.Contains("more-games page opens", log.ToString());
		GameObject fighter = Obj("Player");
		// Replay reloads the fight scene, destroying the old fighter and restoring full time.
		Run("tap Replay");
		Assert.Equal("MainGameScene", Application.loadedLevelName);
		Assert.False(fighter);
		Assert.False(Shown("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
		Run("pause", "resume");
		Assert.True(Shown("PauseScreen"));
		Run("tap Home");
		Assert.Equal("MainMenuScreen", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OpponentPausedOverlayFollowsThePeerAndDisconnectLeaves()
	{
		ToFight();
		Assert.DoesNotContain(Player.Objects, o => o.name == "OpponentHasPausedTheGame");
		Start();
		// After P2 connects, Pause sends AquirePause exactly once even with a following pause and
		// resume.
		Run("send MainGameScene playerConnected P2", "send RingSelection Action_SceneNext", "tap Pause", "pause", "resume");
		Assert.Single(log.ToString().Split('\n'), l => l.StartsWith("GameCenter: OpponentHasPausedTheGame.AquirePause() to"));
		Assert.False(Shown("Replay"));
		Run("tap Back");
		Assert.Contains("GameCenter: OpponentHasPausedTheGame.AquirePlay() to", log.ToString());
		// Peer messages drive the overlay: AquirePause shows it and stops time, AquirePlay hides
		// it, AquireExit shows its text.
		Run("send OpponentHasPausedTheGame AquirePause");
		Assert.True(Shown("Overlay") && Shown("PauseScreen"));
		Assert.Equal(0, Time.timeScale);
		Run("send OpponentHasPausedTheGame AquirePlay");
		Assert.False(Shown("Overlay") || Shown("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
		Run("send OpponentHasPausedTheGame AquireExit Player left");
		Assert.Equal("Player left", Get<TextMesh>("Message").text);
		Run("tap Disconnect");
		Assert.Equal("MainMenuScreen", Application.loadedLevelName);
		// The disconnect must be logged after the AquireExit message.
		Assert.Contains("GameCenter: disconnect from match", log.ToString().Split("AquireExit").Last());
	}
}
