// The start: builds the main-menu scene in code, as its scene file would hold it, runs frames,
// taps Play and prints the scene that loads. It does the engine's part and no more.
using System;
using UnityEngine;

static class Program
{
	static GameObject Button(string name, float y)
	{
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(0, y, 0);
		button.AddComponent<BoxCollider>();
		button.AddComponent<SpriteRenderer>();
		return button;
	}

	static void Main()
	{
		Host.Reset();
		Host.sceneLoaded = (index, name) => Console.WriteLine("Play loaded scene " + index);

		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		MainMenuButtonScript menu = cam.AddComponent<MainMenuButtonScript>();
		menu.playButton = Button("Play", 1);
		menu.moreButton = Button("More", 0);
		menu.exitButton = Button("Exit", -1);

		Host.Run(1f);
		Console.WriteLine("Tapping Play in scene " + Application.loadedLevel);
		Host.Tap(menu.playButton);
		Host.Step();
		Console.WriteLine("Play button color: " + menu.playButton.GetComponent<SpriteRenderer>().color);
		Host.Run(1f);
	}
}
