using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Starts each test on an empty engine and builds objects as a scene file would hold them.</summary>
	public abstract class SceneTest
	{
		protected SceneTest() { Host.Reset(); }

		protected static GameObject Make(string name, Vector3 position, params Type[] components)
		{
			GameObject g = new GameObject(name);
			g.transform.position = position;
			foreach (Type t in components) g.AddComponent(t);
			return g;
		}

		protected static GameObject Make(string name, params Type[] components) { return Make(name, Vector3.zero, components); }

		protected static GameObject Child(GameObject parent, string name, params Type[] components)
		{
			GameObject g = Make(name, parent.transform.position, components);
			g.transform.parent = parent.transform;
			return g;
		}

		/// <summary>A tappable button: a box collider in front of the camera.</summary>
		protected static GameObject Button(string name, Vector3 position) { return Make(name, position, typeof(BoxCollider), typeof(SpriteRenderer)); }

		/// <summary>The camera a scene's scripts find by the MainCamera tag.</summary>
		protected static GameObject MainCamera(params Type[] components)
		{
			GameObject cam = Make("Main Camera", new Vector3(0, 0, -10), components.Prepend(typeof(Camera)).Append(typeof(AudioSource)).ToArray());
			cam.tag = "MainCamera";
			return cam;
		}

		/// <summary>GameDialogs on the camera, with every dialog, control and button it switches.</summary>
		protected static GameDialogs Dialogs(GameObject cam)
		{
			GameDialogs d = cam.GetComponent<GameDialogs>() ?? cam.AddComponent<GameDialogs>();
			d.Cam = cam.GetComponent<Camera>();
			d.success = Make("success"); d.success.SetActive(false);
			d.failed = Make("failed"); d.failed.SetActive(false);
			d.timesup = Make("timesup"); d.timesup.SetActive(false);
			d.gameover = Make("gameover"); d.gameover.SetActive(false);
			d.paused = Make("paused"); d.paused.SetActive(false);
			d.allBG = Make("allBG"); d.allBG.SetActive(false);
			d.loading = Make("loading"); d.loading.SetActive(false);
			d.Dia_exit = Make("Dia_exit");
			d.character = d.Player = Make("Player");
			d.joyStick = Make("joyStick");
			d.Btn_Sniper = d.btn_Punch = Make("btn_Punch");
			d.Btn_character = Make("Btn_character"); d.Btn_character.SetActive(false);
			d.sniper = Make("sniper"); d.sniper.SetActive(false);
			d.sniperPos = Make("sniperPos", new Vector3(5, 6, 7));
			d.MD = Make("MD");
			d.health = Make("health");
			d.pause = Make("pause");
			return d;
		}

		protected static bool Logged(string text) { return Host.log.Any(l => l.Contains(text)); }
	}
}
