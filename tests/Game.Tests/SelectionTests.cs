/*
 * Exercises the main menu, level selection, level grid, gun selection and score scripts by tapping
 * colliders and pressing Escape. It reads the shown objects, saved PlayerPrefs values, the loaded
 * level and the host log. Each build closure makes a new camera and objects on the same host, so
 * saved values and the log carry into the rebuilt scene. Android is set where a test needs the
 * platform-only calls.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SelectionTests : SceneTest
	{
		/// <summary>
		/// An object that starts inactive, for locks, dialogs and loading screens.
		/// </summary>
		static GameObject Hidden(string name)
		{
			GameObject g = Make(name);
			g.SetActive(false);
			return g;
		}

		static void TapStep(GameObject target) { Host.Tap(target); Host.Step(); }

		[Fact]
		public void MainMenuShowsAdsAndCallsMoreExitAndExitDialog()
		{
			Application.platform = RuntimePlatform.Android;
			MainMenuButtonScript menu = MainCamera(typeof(MainMenuButtonScript)).GetComponent<MainMenuButtonScript>();
			menu.playButton = Button("Play", new Vector3(0, 1, 0));
			menu.moreButton = Button("More", new Vector3(0, 0, 0));
			menu.exitButton = Button("Exit", new Vector3(0, -1, 0));
			Host.Step();
			// On Android, start-up logs the ad-network load, an interstitial and the creation of
			// the exit dialog.
			Assert.True(Logged("AdNetworkID_Android.LoadAdNetworks") && Logged("HZInterstitialAd.show") && Logged("ExitDialog.CreateExitDialog"));

			TapStep(menu.moreButton);
			Assert.True(Logged("AdNetwork.moreAppsLink"));
			TapStep(menu.exitButton);
			Assert.True(Logged("AdNetwork.SendFeedbackMail"));
			// Escape down shows only an interstitial; the exit dialog comes on key up, and no
			// level loads.
			Host.KeyDown(KeyCode.Escape);
			Host.Step();
			Assert.True(Logged("AdMob.showInterstitial"));
			Assert.False(Logged("ShowExitDialog"));
			Host.KeyUp(KeyCode.Escape);
			Host.Step();
			Assert.Contains("ExitDialog.ShowExitDialog", Host.log);
			Assert.Equal(0, Application.loadedLevel);
		}

		[Fact]
		public void LevelSelectionLocksFromSavedCountAndLoadsTappedPicture()
		{
			LevelSelectionSceneScript s = null;
			System.Action build = () =>
			{
				s = MainCamera(typeof(LevelSelectionSceneScript)).GetComponent<LevelSelectionSceneScript>();
				s.LevelPictures = new[] { Button("P0", new Vector3(-2, 0, 0)), Button("P1", new Vector3(0, 0, 0)), Button("P2", new Vector3(2, 0, 0)) };
				s.Locks = new[] { Hidden("K0"), Hidden("K1"), Hidden("K2") };
				s.levelLockedDialogue = Hidden("Dialog");
				Child(s.levelLockedDialogue, "Close", typeof(BoxCollider)).transform.position = new Vector3(0, 2, 0);
				s.Backbutton = Button("Back", new Vector3(0, -2, 0));
				s.loading = Hidden("loading");
				Application.loadedLevel = 2;
				Host.Step();
			};
			build();
			// With nothing saved, start-up saves 1 as the levels count and locks every picture but
			// the first.
			Assert.Equal(1, PlayerPrefs.GetInt("levels"));
			Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(s.Locks, l => l.activeSelf));

			// A locked picture opens the locked dialog; while it is open, picture 0 and Back load
			// nothing.
			TapStep(s.LevelPictures[1]);
			Assert.True(s.levelLockedDialogue.activeSelf);
			TapStep(s.LevelPictures[0]);
			TapStep(s.Backbutton);
			Assert.False(s.loading.activeSelf);
			Assert.Equal(2, Application.loadedLevel);
			// The dialog's Close child, at (0, 2, 0), closes it; Back then loads level 1.
			TapStep(s.levelLockedDialogue.transform.GetChild(0).gameObject);
			Assert.False(s.levelLockedDialogue.activeSelf);
			TapStep(s.Backbutton);
			Assert.Equal(1, Application.loadedLevel);

			// With 3 saved, picture 1 shows loading and loads level 4.
			PlayerPrefs.SetInt("levels", 3);
			build();
			TapStep(s.LevelPictures[1]);
			Assert.True(s.loading.activeSelf);
			Assert.Equal(4, Application.loadedLevel);
			Assert.False(Logged("Exception"));
		}

		[Fact]
		public void LevelGridOpensSavedLevelsAndLoadsTappedOneByName()
		{
			Levels g = null;
			System.Action build = () =>
			{
				g = MainCamera(typeof(Levels)).GetComponent<Levels>();
				g.levels = new GameObject[3];
				g.locked = new GameObject[3];
				for (int i = 0; i < 3; i++)
				{
					g.levels[i] = Button("L" + (i + 1), new Vector3(2 * i - 2, 0, 0));
					// Level colliders start off; the script must enable the open ones.
					g.levels[i].GetComponent<BoxCollider>().enabled = false;
					g.locked[i] = Make("lock" + i);
				}
				g.buttonBack = Button("Back", new Vector3(0, -2, 0));
				g.loading = Hidden("loading");
				Application.loadedLevel = 2;
				Host.Step();
			};
			PlayerPrefs.SetInt("levels", 2);
			build();
			// Off Android, Escape logs no exit dialog and Back loads level 1.
			Host.KeyUp(KeyCode.Escape);
			TapStep(g.buttonBack);
			Assert.Equal(1, Application.loadedLevel);
			Assert.False(Logged("ExitDialog") || Logged("Exception"));

			Application.platform = RuntimePlatform.Android;
			build();
			// With 2 saved, the first two levels get colliders and the third keeps its lock.
			Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(g.levels, l => l.GetComponent<BoxCollider>().enabled));
			Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(g.locked, l => l.activeSelf));
			Host.KeyUp(KeyCode.Escape);
			// L3's collider stays off, so tapping it loads nothing; the exit dialog here comes
			// from Escape.
			TapStep(g.levels[2]);
			Assert.Contains("ExitDialog.ShowExitDialog", Host.log);
			Assert.Equal(2, Application.loadedLevel);
			TapStep(g.levels[1]);
			Assert.True(g.loading.activeSelf);
			// L2 is loaded by its object name.
			Assert.Equal("L2", Application.loadedLevelName);
			Assert.False(Logged("Exception"));
		}

		[Fact]
		public void GunSelectionStepsGunsAndBuysAbovePrice()
		{
			GunSelection s = null;
			System.Action<int> build = score =>
			{
				PlayerPrefs.SetInt("Score", score);
				s = MainCamera(typeof(GunSelection)).GetComponent<GunSelection>();
				s.txTotalSocre = Make("Total", typeof(TextMesh)).GetComponent<TextMesh>();
				s.Locked = Make("Locked");
				s.Guns = new[] { Make("Gun0"), Hidden("Gun1") };
				s.left = Button("Left", new Vector3(-2, 0, 0));
				s.right = Button("Right", new Vector3(2, 0, 0));
				s.Select = Button("Select", new Vector3(0, -2, 0));
				s.buyButton = Button("Buy", new Vector3(0, 2, 0));
				s.backButton = Button("Back", new Vector3(-2, 2, 0));
				Application.loadedLevel = 1;
				Host.Step();
			};
			build(2500);
			// The total comes from the saved Score, and gun 0 is open.
			Assert.Equal("Total Score = 2500", s.txTotalSocre.text);
			Assert.False(s.Locked.activeSelf);
			// Stepping stops at both ends: left from gun 0 stays there, and two rights end on gun
			// 1.
			TapStep(s.left);
			Assert.True(s.Guns[0].activeSelf);
			TapStep(s.right);
			TapStep(s.right);
			Assert.False(s.Guns[0].activeSelf);
			Assert.True(s.Guns[1].activeSelf);
			Assert.True(s.Locked.activeSelf);
			// A score of 2500 leaves gun 1 locked; the rebuild with 2501 buys it.
			TapStep(s.buyButton);
			Assert.True(s.Locked.activeSelf);
			TapStep(s.Select);
			Assert.Equal(2, Application.loadedLevel);

			build(2501);
			TapStep(s.right);
			TapStep(s.buyButton);
			Assert.False(s.Locked.activeSelf);
			TapStep(s.backButton);
			Assert.Equal(0, Application.loadedLevel);
			Assert.False(Logged("Exception"));
		}

		[Fact]
		public void ScoreIncreaseAddsToRunningAndSavedScore()
		{
			Application.platform = RuntimePlatform.Android;
			PlayerPrefs.SetInt("Score", 1000);
			BulletHit b = Make("Score", typeof(BulletHit)).GetComponent<BulletHit>();
			b.scoreCal = Make("scoreCal", typeof(TextMesh)).GetComponent<TextMesh>();
			Host.Step();
			// Adding 100 then 50 shows "150" and raises the saved 1000 to 1150.
			b.ScoreIncrease(100);
			b.ScoreIncrease(50);
			Assert.Equal("150", b.scoreCal.text);
			Assert.Equal(1150, PlayerPrefs.GetInt("Score"));
			// On Android, releasing Escape shows the exit dialog.
			Host.KeyUp(KeyCode.Escape);
			Host.Step();
			Assert.Contains("ExitDialog.ShowExitDialog", Host.log);
		}
	}
}
