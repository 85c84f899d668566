/*
 * Starts the game on its main menu and walks each panel by tap, key, wait, type and send commands,
 * checking which named objects are active, static menu state, the preferences file and log lines.
 * Purchases are answered through BillingStore.AnswerPaid, peer messages arrive by send commands,
 * and Model reads character models from SpawnController.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartsOnTheMainScreenWithTheSavedSoundAndADefaultPlayer()
	{
		File.WriteAllText(prefs, "isSoundOn=0");
		Start();
		// Of the five panels, only MainScreen may be active at start.
		Assert.Equal(new[] { "MainScreen" }, new[] { "MainScreen", "GameMode", "PlayerSelection", "RingSelection", "HelpScreen" }.Where(Shown));
		Assert.Equal("Dan Brook", MainMenuScreen.currentPlayerData.Name);
		// The saved sound setting applies at start: volume 0 and the SoundOff button shown.
		Assert.False(Constants.isSoundOn);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("SoundOff"));
		Assert.False(Shown("SoundOn"));
	}

	[Fact]
	public void LoadsThePromotionSceneOnceThenShowsAdsAndTheHomeAlert()
	{
		Start();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Single(Player.Objects, o => o.GetComponent<PRIDALINPromotionV2>());
		Assert.Contains("Ads: show True", log.ToString());
		Assert.Same(Obj("MoreGames"), PRIDALINPromotionV2.MoreButton);
		// The home alert is logged after 0.4 but by 0.5.
		Run("wait 0.4");
		Assert.DoesNotContain("home alert", log.ToString());
		Run("wait 0.1");
		Assert.Contains("Promotion: home alert", log.ToString());
	}

	[Fact]
	public void MainScreenOpensHelpMoreSoundAndSelection()
	{
		Start();
		Run("tap Help", "key Escape");
		Assert.True(Shown("MainScreen"));
		Run("tap Help");
		Assert.True(Shown("HelpScreen"));
		Run("tap HelpPage", "tap More");
		Assert.True(Shown("MainScreen"));
		Assert.Contains("more-games page opens", log.ToString());
		Run("tap SoundOn");
		Assert.False(Constants.isSoundOn);
		// Turning sound off writes isSoundOn=0 to the preferences file at once.
		Assert.Contains("isSoundOn=0", File.ReadAllText(prefs));
		Assert.All(Get<_CommonSoundOnOff>("SoundButtons").SoundOff, b => Assert.True(b.activeSelf));
		Run("tap SoundOff", "tap TapToContinue");
		Assert.True(Constants.isSoundOn);
		Assert.True(Shown("PlayerSelection"));
	}

	[Fact]
	public void EscapeTogglesTheExitPopupWhoseButtonsCloseOrQuit()
	{
		Start();
		Run("key Escape");
		Assert.True(Shown("PopUp") && Shown("TransparentBG"));
		Run("key Escape");
		Assert.False(Shown("PopUp") || Shown("TransparentBG"));
		// No closes the popup without quitting; BackToGame hides the backdrop within 0.3 and sets
		// the status to SplashScreen.
		Run("key Escape", "tap NoToExitPopUp");
		Assert.False(Shown("PopUp") || Player.QuitRequested);
		Run("key Escape");
		Get<ExitPopManager>("ExitPopUp").BackToGame();
		Run("wait 0.3");
		Assert.False(Shown("TransparentBG"));
		Assert.Equal("SplashScreen", AndroidHardwareBack.CurrentGameStatus);
		Assert.DoesNotContain("couldn't be called", log.ToString());
		Run("tap YesToExitPopUp");
		Assert.True(Player.QuitRequested);
		Assert.Contains("Quit", log.ToString());
	}

	static GameObject Model(int side, int index) { return SpawnController.Instance.GetPlayer(side, index); }

	[Fact]
	public void PlayerSelectionClampsLocksDrawsAnOpponentAndStoresTheChoice()
	{
		Start();
		// Main_Previous is inactive at index 0, so its tap only logs that no collider matched.
		Run("tap TapToContinue", "tap Main_Previous");
		_PlayerSelection selection = _PlayerSelection.Instance;
		Assert.Contains("No active collider is named Main_Previous", log.ToString());
		Assert.Equal(selection.referencePosition[0].position, Model(0, 0).transform.position);
		// 22 taps from index 0 stop at 21, the last model, where Next hides and Lock shows.
		for (int i = 0; i < 22; i++) Run("tap Main_Next");
		Assert.Equal(selection.referencePosition[0].position, Model(0, 21).transform.position);
		Assert.False(Shown("Main_Next"));
		Assert.True(Shown("Lock"));
		Run("wait 3.5", "type Bobby");
		// The opponent is the model at the second reference x; its name comes from the female list
		// when the model's name contains GIRL, else from the male list.
		GameObject opponent = Enumerable.Range(0, 22).Select(i => Model(1, i)).Single(m => m.transform.position.x == selection.referencePosition[1].position.x);
		Assert.Contains(selection.oppPlayerName, opponent.name.Contains("GIRL") ? selection._femaleNames : selection._maleNames);
		Assert.Equal(selection.oppPlayerName, MainMenuScreen.opponentPlayerData.Name);
		Assert.Equal("Bobby", selection.mainPlayerName);
		Run("tap Next");
		Assert.True(Shown("RingSelection"));
		// The locked choice at 21 is stored as index 0, while the typed name is kept and saved.
		Assert.Equal(0, MainMenuScreen.currentPlayerData.characterIndex);
		Assert.Equal("Bobby", MainMenuScreen.currentPlayerData.Name);
		Assert.Same(opponent, Model(1, MainMenuScreen.opponentPlayerData.characterIndex));
		Assert.Contains("mainPlayerName=Bobby", File.ReadAllText(prefs));
		Run("key Escape", "tap Back");
		Assert.True(Shown("MainScreen"));
	}

	[Fact]
	public void GameModeLocksMultiplayerAndStartsSinglePlayer()
	{
		Start();
		// The second TapToContinue reaches GameMode, where multiplayer shows a Lock.
		Run("tap TapToContinue", "tap TapToContinue");
		Assert.True(Shown("GameMode") && Shown("Lock"));
		Run("tap SinglePlayer");
		Assert.True(Shown("PlayerSelection"));
		Assert.False(MainMenuScreen.isMultiplayer);
		Run("tap TapToContinue", "tap Back");
		Assert.True(Shown("MainScreen"));
	}

	[Fact]
	public void RingSelectionEasesToTheRingAndPlaysRingZeroUnlessBought()
	{
		Start();
		Run("tap TapToContinue", "tap Next", "tap Previous");
		_RingSelection ring = Get<_RingSelection>("RingSelection");
		// Offsets are set per ring, such as ring 1 at (0.25, 0.6666667) and ring 11 at (0.75, 0).
		Assert.Equal(new Vector2(0.25f, 0.6666667f), ring.ringOffset[1]);
		Assert.Equal(new Vector2(0.75f, 0f), ring.ringOffset[11]);
		Assert.Contains("No active collider is named Previous", log.ToString());
		Run("tap Next", "wait 1");
		Assert.True(Shown("Lock"));
		Assert.Equal(ring.ringOffset[1], ring.TargetOffset);
		// After a wait of 1 the material offset has eased to ring 1's x of 0.25.
		Assert.Equal(0.25f, ring.ringSharedMat.mainTextureOffset.x, 3);
		// Twelve Next taps from ring 0 stop at ring 11, hiding Next; an unbought ring is then
		// played as ring 0.
		for (int i = 0; i < 11; i++) Run("tap Next");
		Assert.Equal(11, MainMenuScreen.RingTextureIndex);
		Assert.False(Shown("Next"));
		Run("tap SceneNext");
		Assert.Equal("MainGameScene", Application.loadedLevelName);
		Assert.Equal(0, MainMenuScreen.RingTextureIndex);
	}

	[Fact]
	public void EachLockStaysLockedUnpaidAndUnlocksOnlyWhenTheStorePays()
	{
		Start();
		// Tapping a Lock unpaid shows the BGWait backdrop and unlocks nothing.
		Run("tap TapToContinue", "tap Main_Next", "tap Lock");
		Assert.True(Shown("BGWait"));
		Assert.False(Constants.isAllCharacter);
		Run("tap BGWait");
		Assert.False(Shown("BGWait"));
		Assert.True(Shown("Lock"));
		BillingStore.AnswerPaid(true);
		// Once the store answers paid, each Lock unlocks its flag, and a fresh Start reads all
		// three back.
		Run("tap Lock", "tap Next", "tap Next", "tap Lock", "tap TapToContinue", "tap Lock");
		Assert.True(Constants.isAllCharacter && Constants.isAllRings && Constants.isMultiplayer);
		Assert.False(Shown("Lock") || Shown("BGWait"));
		Start();
		Assert.True(Constants.isAllCharacter && Constants.isAllRings && Constants.isMultiplayer);
	}

	[Fact]
	public void GameCenterPeersExchangePlayerDataAndStartTheFightTogether()
	{
		Start();
		// The log length here marks where to search for a disconnect later.
		int connect = log.ToString().Length;
		Run("send MainGameScene playerConnected P2");
		Assert.True(MainMenuScreen.isMultiplayer);
		Assert.True(Shown("MainReady") && !Shown("Next"));
		Assert.Equal("Not Ready", Get<TextMesh>("OpponentStatus").text);
		Run("type Bobby", "tap MainReady");
		// The player's own data goes to all peers in PlayerData's line form: male flag, name,
		// character index.
		Assert.Contains(@"GameCenter: MainGameScene.ReceivePlayerData(1\nBobby\n0\n) to all peers", log.ToString());
		Run(@"send MainGameScene ReceivePlayerData 0\nAnna\n3\nP2");
		Assert.Equal("Ready!!", Get<TextMesh>("OpponentStatus").text);
		Assert.Equal("Anna", _PlayerSelection.Instance.oppPlayerName);
		// LoadGameRemote 3 loads the fight at level 2 with ring 3, and Pause there sends
		// AquirePause to P2.
		Run("send MainGameScene LoadGameRemote 3");
		Assert.DoesNotContain("disconnect from match", log.ToString().Substring(connect));
		Run("tap Pause");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, MainMenuScreen.RingTextureIndex);
		Assert.Contains("AquirePause() to P2", log.ToString());
	}

	[Fact]
	public void LanguageMenuTurnsInputOffUntilItsCloseButtonHidesIt()
	{
		Start();
		Run("send PRIDALINMultiLanguageMenu Show");
		Assert.True(Shown("PRIDALINMultiLanguageMenu"));
		// Showing the language menu turns InputX off.
		Assert.False(InputX.Enabled || PRIDALINPromotionV2.Instance.IsPromotionalInputDisabled);
		Run("wait 0.5", "tap Language_L_English$0");
		Assert.DoesNotContain("No active collider", log.ToString());
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.Equal(Vector3.one, Obj("Content").transform.localScale);
		Assert.Equal(new Vector3(0, 0, 1), Obj("BG").transform.localPosition);
		// After the close button the menu is still active at 1 and hidden by 1.2, with InputX back
		// on.
		Run("tap Help", "tap Language_CloseBtn", "wait 1");
		Assert.True(Shown("PRIDALINMultiLanguageMenu") && Shown("MainScreen"));
		Run("wait 0.2");
		Assert.False(Shown("PRIDALINMultiLanguageMenu"));
		Assert.True(InputX.Enabled && PRIDALINPromotionV2.Instance.IsPromotionalInputDisabled);
	}

	[Fact]
	public void MoreGamesButtonOpensThePageOnlyWhileInputIsOn()
	{
		Start();
		InputX.Enabled = false;
		// With InputX off, the MoreGames tap logs nothing.
		Run("tap MoreGames");
		Assert.DoesNotContain("more-games", log.ToString());
		InputX.Enabled = true;
		Run("tap MoreGames");
		Assert.Contains("more-games page opens", log.ToString());
	}
}
