/*
 * Checks the main menu's play button: it turns gray on tap and white again by 0.25 s without
 * loading, and scene 2 loads by 0.55 s.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests : SceneTest
	{
		[Fact]
		public void MainMenuPlayTurnsGrayThenLoadsTwoScenesAhead()
		{
			GameObject cam = MainCamera(typeof(MainMenuButtonScript));
			MainMenuButtonScript menu = cam.GetComponent<MainMenuButtonScript>();
			menu.playButton = Button("Play", new Vector3(0, 1, 0));
			menu.moreButton = Button("More", new Vector3(0, 0, 0));
			menu.exitButton = Button("Exit", new Vector3(0, -1, 0));
			Host.Step();

			Host.Tap(menu.playButton);
			Host.Step();
			Assert.Equal(Color.gray, menu.playButton.GetComponent<SpriteRenderer>().color);
			// Still on level 0 at 0.25 s, so the load falls between 0.25 and 0.55 s.
			Host.Run(0.25f);
			Assert.Equal(Color.white, menu.playButton.GetComponent<SpriteRenderer>().color);
			Assert.Equal(0, Application.loadedLevel);
			Host.Run(0.3f);
			Assert.Equal(2, Application.loadedLevel);
		}
	}
}
