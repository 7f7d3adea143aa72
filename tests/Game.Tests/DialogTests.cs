/*
 * Drives the gameplay dialogs and the sniper pause menu with taps, direct button calls and
 * simulated time. After each action it checks which objects show, the state of time, audio and
 * static pause flags, and which scene index loads. Scene and SniperScene each build a new set of
 * objects on the shared host without resetting it, so the host log and script statics carry over
 * when a test rebuilds partway through. Both record the next loaded scene in the loaded field,
 * which they first set to -1 so that a load that never happens fails the check.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class DialogTests : SceneTest
	{
		/// <summary>
		/// Dialogs component from the latest Scene call; Tap and Controls read it.
		/// </summary>
		GameDialogs d;
		/// <summary>
		/// Scene index given to the host's scene-loaded callback, or -1 if nothing has loaded since
		/// the last build.
		/// </summary>
		int loaded;

		/// <summary>A gameplay scene: the main camera with its TimeController and GameDialogs.</summary>
		GameDialogs Scene(int level)
		{
			// Set before the first step so the scripts read this level when they start.
			Application.loadedLevel = level;
			loaded = -1;
			Host.sceneLoaded = (i, n) => loaded = i;
			d = Dialogs(MainCamera(typeof(TimeController)));
			Host.Step();
			return d;
		}

		/// <summary>Taps a button named as in the scene, a collider the dialog camera sees.</summary>
		void Tap(string name)
		{
			// Each tap makes a new collider at the origin, where the dialog camera looks, named as
			// the scripts expect.
			GameObject b = Button(name, Vector3.zero);
			Host.Tap(b, d.Cam);
			Host.Step();
			// Hidden afterwards so this collider cannot catch a later tap meant for another button
			// at the same point.
			b.SetActive(false);
		}

		/// <summary>
		/// True if any of the player, joystick or punch button shows; the dialogs must hide all
		/// three.
		/// </summary>
		bool Controls { get { return d.Player.activeSelf || d.joyStick.activeSelf || d.btn_Punch.activeSelf; } }

		/// <summary>
		/// Counts interstitial calls in the host log, which Scene does not clear.
		/// </summary>
		static int Ads { get { return Host.log.Count(l => l.Contains("AdMob.showInterstitial")); } }

		[Fact]
		public void GameDialogsButtonsResumeRefillPlayExitAndLoad()
		{
			TimeController tc = Scene(4).GetComponent<TimeController>();
			// Puts the scene into a paused state by hand so the resume tap has something to undo.
			d.Dia_Paused(true);
			tc.enabled = false;
			TimeController.isGamePaused = true;
			Tap("Button_resume");
			Assert.False(d.paused.activeSelf);
			Assert.True(tc.enabled);
			Assert.False(TimeController.isGamePaused);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1f, AudioListener.volume);

			// Refill is tapped from a frozen state and must restore time and clear both pause
			// flags.
			Time.timeScale = 0;
			TimeController.isGamePaused = bar.gamepaused = true;
			Tap("Button_refill");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(TimeController.isGamePaused || bar.gamepaused);
			Assert.True(GameDialogs.refillChecker);

			// Every control starts hidden so the play tap must show each one itself.
			foreach (GameObject g in new[] { d.Player, d.health, d.pause, d.joyStick, d.btn_Punch }) g.SetActive(false);
			tc.enabled = false;
			Tap("play");
			Assert.True(d.Player.activeSelf && d.health.activeSelf && d.pause.activeSelf && d.joyStick.activeSelf && d.btn_Punch.activeSelf);
			Assert.False(d.MD.activeSelf);
			Assert.True(tc.enabled);

			Tap("Button_Exit");
			Assert.False(d.Dia_exit.activeSelf);
			Assert.False(Host.QuitRequested);
			// Quit is requested only after half a second, not on the tap.
			Host.Run(0.5f);
			Assert.True(Host.QuitRequested);

			// Each load check starts from a new scene so loaded is back at -1.
			Scene(4);
			Tap("Button_restart");
			Assert.Equal(4, loaded);
			Scene(4);
			Tap("Button_main");
			Assert.Equal(0, loaded);
			Scene(4);
			Tap("home");
			Assert.Equal(0, loaded);
			Scene(4);
			Tap("Button_next");
			// Next from level 4 shows the loading screen and loads level 5.
			Assert.True(d.loading.activeSelf);
			Assert.Equal(5, loaded);
		}

		[Fact]
		public void EndDialogsPayUnlockPauseAndLoad()
		{
			Scene(5);
			PlayerPrefs.SetInt("myCash", 50);
			// Starts from the opposite of the expected state, controls on and background off, so
			// each dialog must switch them itself.
			void Shows(Action show, GameObject dialog)
			{
				foreach (GameObject g in new[] { d.Player, d.joyStick, d.btn_Punch }) g.SetActive(true);
				d.allBG.SetActive(false);
				show();
				Assert.True(dialog.activeSelf && d.allBG.activeSelf);
				Assert.False(Controls);
				Assert.True(TimeController.isGamePaused);
			}
			Shows(d.Dia_Success, d.success);
			// Winning level 5 adds 100 to the 50 cash and saves 4 as the levels count; winning
			// again at level 3 leaves the 4 in place.
			Assert.Equal(150, PlayerPrefs.GetInt("myCash"));
			Assert.Equal(4, PlayerPrefs.GetInt("levels"));
			Application.loadedLevel = 3;
			Shows(d.Dia_Success, d.success);
			Assert.Equal(4, PlayerPrefs.GetInt("levels"));
			Shows(d.Dia_Failed, d.failed);
			Shows(d.Dia_GameOver, d.gameover);
			Shows(d.Dia_TimesUp, d.timesup);
			// The four end dialogs together log a single interstitial.
			Assert.Equal(1, Ads);

			d.Dia_Paused(true);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0f, AudioListener.volume);
			Assert.True(d.paused.activeSelf && d.allBG.activeSelf);
			Assert.False(Controls);
			d.Btn_Resume();
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(1f, AudioListener.volume);
			Assert.False(bar.gamepaused || playerhealth.barstop);
			Assert.False(d.paused.activeSelf || d.allBG.activeSelf);
			Assert.True(d.Player.activeSelf && d.joyStick.activeSelf && d.btn_Punch.activeSelf);

			// Restart reloads the current level, 5; the step lets the load run.
			Scene(5).Btn_Restart();
			Host.Step();
			Assert.True(d.loading.activeSelf);
			Assert.Equal(5, loaded);
			Scene(5).Dia_Failed();
			// The failed dialog in a new scene adds a second interstitial.
			Assert.Equal(2, Ads);
			d.Btn_Main();
			Host.Step();
			Assert.Equal(0, loaded);
			Scene(5).Btn_Next();
			Host.Step();
			Assert.Equal(2, loaded);
		}

		[Fact]
		public void SniperSwitchSwapsPlayersAndBack()
		{
			// Static flags outlive a test, so they are cleared before the scene starts.
			TimeController.isSniper = distanceMeter.isSniper = false;
			Scene(4);
			// Dialogs placed sniperPos at (5, 6, 7); turning it checks that rotation is copied
			// along with position.
			d.sniperPos.transform.rotation = Quaternion.Euler(0, 90, 0);
			// Dialogs aliases character to Player and Btn_Sniper to btn_Punch, so the originals
			// are kept here before the switch reassigns those fields.
			GameObject character = d.character, sniperButton = d.Btn_Sniper;
			d.btn_Sniper();
			Assert.Equal(new Vector3(5, 6, 7), d.sniper.transform.position);
			Assert.Equal(d.sniperPos.transform.rotation, d.sniper.transform.rotation);
			Assert.True(d.sniper.activeSelf && d.Btn_character.activeSelf);
			Assert.False(character.activeSelf || d.joyStick.activeSelf || sniperButton.activeSelf);
			Assert.True(TimeController.isSniper && distanceMeter.isSniper);
			// The switch points Player and btn_Punch at the sniper and its button, which later
			// dialog code then hides and shows.
			Assert.Same(d.sniper, d.Player);
			Assert.Same(d.Btn_character, d.btn_Punch);

			d.btn_Chracter();
			Assert.False(d.sniper.activeSelf || d.Btn_character.activeSelf);
			Assert.True(character.activeSelf && d.joyStick.activeSelf && sniperButton.activeSelf);
			Assert.False(TimeController.isSniper || distanceMeter.isSniper);
			Assert.Same(character, d.Player);
			Assert.Same(sniperButton, d.btn_Punch);
		}

		GamePlayButtons menu;
		GameObject player;

		/// <summary>A sniper scene: the camera with GamePlayButtons, the player and the pause dialog.</summary>
		void SniperScene()
		{
			loaded = -1;
			Host.sceneLoaded = (i, n) => loaded = i;
			menu = MainCamera(typeof(GamePlayButtons)).GetComponent<GamePlayButtons>();
			player = Make("Player", typeof(GunHanddle), typeof(FPSInputController));
			player.tag = "Player";
			// Starts zoomed so the pause press can be seen to unzoom.
			player.GetComponent<GunHanddle>().Zoomed = true;
			menu.pauseButton = Button("pause", new Vector3(-3, 2, 0));
			menu.dia_pause = Make("dia_pause");
			menu.button_res = Button("resume", new Vector3(0, 1, 0));
			menu.button_rest = Button("restart", new Vector3(0, 0, 0));
			menu.button_main = Button("main", new Vector3(0, -1, 0));
			foreach (GameObject g in Menu) g.SetActive(false);
			Host.Step();
		}

		GameObject[] Menu { get { return new[] { menu.dia_pause, menu.button_res, menu.button_rest, menu.button_main }; } }

		void Press(GameObject b)
		{
			Host.Tap(b);
			Host.Step();
		}

		void AssertPaused(bool paused)
		{
			// Every menu object, time, audio, the static flag and player input must all agree on
			// one state.
			Assert.True(Menu.All(g => g.activeSelf == paused));
			Assert.Equal(paused ? 0f : 1f, Time.timeScale);
			Assert.Equal(paused ? 0f : 1f, AudioListener.volume);
			Assert.Equal(paused, GamePlayButtons.isGamePaused);
			Assert.Equal(!paused, player.GetComponent<FPSInputController>().enabled);
		}

		[Fact]
		public void SniperPauseMenuPausesResumesAndLoads()
		{
			// Clears the static end flags so the first presses run with the game still in
			// progress.
			PlayerHealthScript.isGameOver = PlayerHealthScript.isGamecomplete = false;
			SniperScene();
			Press(menu.pauseButton);
			Assert.False(player.GetComponent<GunHanddle>().Zoomed);
			AssertPaused(true);
			// A second pause press closes the menu, as resume does.
			Press(menu.pauseButton);
			AssertPaused(false);
			Press(menu.pauseButton);
			Press(menu.button_res);
			AssertPaused(false);

			// Pause is pressed once while game over and once while complete; afterwards the menu
			// is still closed.
			PlayerHealthScript.isGameOver = true;
			Press(menu.pauseButton);
			PlayerHealthScript.isGameOver = false;
			PlayerHealthScript.isGamecomplete = true;
			Press(menu.pauseButton);
			AssertPaused(false);
			PlayerHealthScript.isGamecomplete = false;

			Application.loadedLevel = 6;
			Press(menu.pauseButton);
			Press(menu.button_rest);
			Assert.Equal(6, loaded);
			SniperScene();
			Press(menu.pauseButton);
			Press(menu.button_main);
			Assert.Equal(0, loaded);
			SniperScene();
			// A button tagged levels loads scene 2 without the menu being open.
			GameObject levels = Button("levels", new Vector3(3, 0, 0));
			levels.tag = "levels";
			Press(levels);
			Assert.Equal(2, loaded);
		}
	}
}
