/*
 * Drives game scripts in small built scenes and checks what they do over simulated time. Each test
 * makes objects with the SceneTest helpers such as Make, Child and MainCamera, fills the scripts'
 * fields by hand, then moves the clock on with Host.Step or Host.Run and asserts on text, active
 * flags, positions, facing, played sounds and log lines. Most tests call Host.Step once right
 * after setup, so the scripts start before any timed check and elapsed times count from that
 * frame. The tests share the lines table and the Mission and Facing helpers, and some also set
 * Application.loadedLevel or static fields of the scripts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BehaviourTests : SceneTest
	{
		static readonly string[] lines = { "ab", "cd", "ef", "gh", "ij", "kl" };

		/// <summary>The mission text under its panel, dialoge1 with six lines 3 s apart, and the dialogs.</summary>
		static dialoge1 Mission(int level, out GameDialogs dialogs)
		{
			// The typing test passes 3 and sees the lines run, while the quiet test passes 5 and
			// sees nothing happen.
			Application.loadedLevel = level;
			dialogs = Dialogs(MainCamera());
			GameObject panel = Make("panel");
			dialoge1 d = Make("mission", typeof(dialoge1), typeof(AudioSource)).GetComponent<dialoge1>();
			// The text mesh hangs under the panel, so the typing test can check the panel, as its
			// parent, at the end.
			d.missionTextMesh = Child(panel, "text", typeof(TextMesh)).GetComponent<TextMesh>();
			d.audioSource = d.GetComponent<AudioSource>();
			d.clip = new AudioClip();
			d.d1 = lines[0]; d.d2 = lines[1]; d.d3 = lines[2]; d.d4 = lines[3]; d.d5 = lines[4]; d.d6 = lines[5];
			// The chained assignment gives all five fields 3 s; the typing test then sets d.t1 and
			// d.t5 to 1 s.
			d.t1 = d.t2 = d.t3 = d.t4 = d.t5 = 3f;
			return d;
		}

		/// <summary>How nearly t faces p: 1 when it looks straight at it.</summary>
		static float Facing(Transform t, Vector3 p) { return Vector3.Dot(t.forward, (p - t.position).normalized); }

		[Fact]
		public void MissionLinesTypeWithClipHideWhenDoneThenSuccess()
		{
			dialoge1 d = Mission(3, out GameDialogs dialogs);
			d.t1 = d.t5 = 1f;
			d.d1 = "Breaking news today";
			d.d6 = "Follow that truck";
			GameObject text = d.missionTextMesh.gameObject;
			// Time counts from this Step: the Run calls below add up to 1.5 s when the loop begins
			// and to 14.35 s at the check of the sixth line.
			Host.Step();
			// The first line outlasts its 1 s wait: it is hidden mid-line and types on through the
			// half second gap, and is cut when the second line starts, empty, at its first letter.
			Host.Run(0.12f);
			Assert.Equal("B", d.missionTextMesh.text);
			Host.Run(1f);
			Assert.False(text.activeSelf);
			Host.Run(0.38f);
			// Line k begins at 1.5 + 3.5 (k - 1) s, that is 1.5, 5, 8.5 and 12 s; each pass checks
			// it 0.12 s and 0.28 s in and, for all but the fifth line, hidden at 2.38 s in, then
			// runs 1.12 s on to the next start.
			for (int k = 1; k < 5; k++)
			{
				// Each line starts 3.5 s after the last: t, then half a second with the text off.
				Host.Run(0.12f);
				Assert.Equal(lines[k].Substring(0, 1), d.missionTextMesh.text);
				Host.Run(0.16f);
				Assert.Equal(lines[k], d.missionTextMesh.text);
				Assert.True(text.activeSelf);
				// 14 clips for the first line's letters; then 3 a line, as the clip also sounds once
				// more, with no letter, when the run finds the line done.
				Assert.Equal(3 * k + 13, d.audioSource.played.Count(c => c == d.clip));
				// For k from 1 to 4 the expected totals are 16, 19, 22 and 25; the fifth line's
				// hide is not checked, as the loop breaks here.
				if (k == 4) break;
				Host.Run(2.1f);
				Assert.False(text.activeSelf);
				Host.Run(1.12f);
			}
			// The last line starts 1.5 s after the fifth, before the fifth's hide is due: that hide
			// is dropped, and the long line stays shown while it types and 2 s after.
			Host.Run(2.07f);
			Assert.True(text.activeSelf);
			// 14.35 s is 0.85 s after the sixth line began at 13.5 s, and eight characters, the
			// space included, are shown by then.
			Assert.Equal("Follow t", d.missionTextMesh.text);
			Host.Run(1f);
			Assert.Equal(d.d6, d.missionTextMesh.text);
			// The text is still on at 17.25 s and off by 17.35 s.
			Host.Run(1.9f);
			Assert.True(text.activeSelf);
			Host.Run(0.1f);
			Assert.False(text.activeSelf);
			// The success dialog turns on between 22.95 s and 23.05 s, and by then the panel that
			// holds the text is off.
			Host.Run(5.6f);
			Assert.False(dialogs.success.activeSelf);
			Host.Run(0.1f);
			Assert.True(dialogs.success.activeSelf);
			Assert.False(text.transform.parent.gameObject.activeSelf);
			// This total counts every clip the source played, not only d.clip.
			Assert.Equal(44, d.audioSource.played.Count);
			Assert.False(Logged("Exception"));
		}

		[Fact]
		public void MissionLinesStayQuietOutsideScenesThreeAndFour()
		{
			dialoge1 d = Mission(5, out GameDialogs dialogs);
			Host.Run(30f);
			// After 30 s the text is still empty and nothing has played, so at level 5 neither the
			// typing nor the success dialog starts.
			Assert.Equal("", d.missionTextMesh.text);
			Assert.Empty(d.audioSource.played);
			Assert.False(dialogs.success.activeSelf);
		}

		[Fact]
		public void MessageTextShowsSevenWordsWithSoundThenHides()
		{
			GameObject g = Make("message", typeof(AudioSource), typeof(MessageText));
			MessageText m = g.GetComponent<MessageText>();
			m.TM = Child(g, "text", typeof(TextMesh)).GetComponent<TextMesh>();
			m.typeWriterSound = new AudioClip();
			var words = new System.Collections.Generic.List<string>();
			// One Step per frame; a text is recorded only when it is non-empty and differs from
			// the last one recorded, so a word held over several frames counts once.
			for (int i = 0; i < 40; i++)
			{
				Host.Step();
				if (m.TM.text != "" && (words.Count == 0 || words.Last() != m.TM.text)) words.Add(m.TM.text);
			}
			// The last word keeps its trailing space.
			Assert.Equal(new[] { "Criminal", "is", "Breaking", "Out", "his", "Gang", "Members " }, words);
			// One typewriter sound per word, seven in all.
			Assert.Equal(7, g.GetComponent<AudioSource>().played.Count(c => c == m.typeWriterSound));
			// The text hides between 1.9 s and 2.1 s after the 40 frames.
			Host.Run(1.9f);
			Assert.True(m.TM.gameObject.activeSelf);
			Host.Run(0.2f);
			Assert.False(m.TM.gameObject.activeSelf);
		}

		[Fact]
		public void GamePlayScriptRunsATimerCopyFromTwelveSeconds()
		{
			Make("gameplay", typeof(GamePlayScript));
			Host.Step();
			// A "(Clone)" suffix is the name Unity gives an instantiated copy, so the Timer
			// checked is that copy.
			Timer timer = GameObject.Find("timerForgame(Clone)").GetComponent<Timer>();
			Assert.Equal(12f, timer.timeLeft);
			Host.Run(2f);
			// 12 - 2 = 10 s left, with 0.05 s allowed either way for frame stepping.
			Assert.InRange(timer.timeLeft, 9.95f, 10.05f);
			Host.Run(11f);
			// At 13 s in it reads exactly 0, so the count stops at zero and does not go negative.
			Assert.Equal(0f, timer.timeLeft);
		}

		[Fact]
		public void CameraLoopsAlongCamFollowIn200SecondsFacingItsTarget()
		{
			iTweenPath path = Make("path", typeof(iTweenPath)).GetComponent<iTweenPath>();
			path.pathName = "camFollow";
			// Two 100-unit legs make a 200-unit path, so a 200 s loop covers one unit a second: 50
			// units at 50 s is (50, 0, 0), 150 units at 150 s is (100, 0, 50), and 250 units at
			// 250 s wraps round to 50 again.
			path.nodes = new[] { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(100, 0, 100) };
			GameObject cam = MainCamera(typeof(CamFollowScript));
			GameObject target = Make("target", new Vector3(50, 0, 50));
			cam.GetComponent<CamFollowScript>().target = target;
			Host.Step();
			Host.Run(50f, 0.1f);
			Assert.True(Vector3.Distance(new Vector3(50, 0, 0), cam.transform.position) < 0.5f);
			Assert.True(Facing(cam.transform, target.transform.position) > 0.99f);
			Host.Run(100f, 0.1f);
			Assert.True(Vector3.Distance(new Vector3(100, 0, 50), cam.transform.position) < 0.5f);
			Assert.True(Facing(cam.transform, target.transform.position) > 0.99f);
			Host.Run(100f, 0.1f);
			Assert.True(Vector3.Distance(new Vector3(50, 0, 0), cam.transform.position) < 0.5f);
			Assert.False(Logged("Exception"));
		}

		[Fact]
		public void FollowersTurnToOrMoveTowardTheirTargets()
		{
			GameObject player = Make("Player", new Vector3(0, 0, 0));
			player.tag = "Player";
			GameObject a = Make("a", new Vector3(0, 0, 20)), b = Make("b", new Vector3(20, 0, 0)), c = Make("c", new Vector3(-20, 0, 0));
			LookAtTarget look = Make("look", new Vector3(5, 0, 0), typeof(LookAtTarget)).GetComponent<LookAtTarget>();
			look.target = a.transform;
			LookAtTarget2 look2 = Make("look2", new Vector3(0, 5, 0), typeof(LookAtTarget2)).GetComponent<LookAtTarget2>();
			look2.target = b.transform;
			targetpod pod = Make("pod", typeof(targetpod)).GetComponent<targetpod>();
			pod.target1 = a; pod.target2 = b;
			targetpod1 pod1 = Make("pod1", typeof(targetpod1)).GetComponent<targetpod1>();
			pod1.target1 = a; pod1.target2 = b; pod1.target3 = c;
			EnemyDot dot = Make("dot", new Vector3(0, 3, 4), typeof(EnemyDot)).GetComponent<EnemyDot>();
			dot.enemyDot = b.transform;
			Transform near = Make("near", new Vector3(5, 0, 0), typeof(EnemyMovement)).transform;
			Transform far = Make("far", new Vector3(0, 0, 20), typeof(EnemyMovement)).transform;
			Transform near2 = Make("near2", new Vector3(-6, 0, 0), typeof(EnemyMovement2)).transform;
			Transform far2 = Make("far2", new Vector3(0, 0, -20), typeof(EnemyMovement2)).transform;
			// Both EnemyMovement2 objects get a range of 2 to 10: near2, 6 units from the player,
			// lies inside it and far2, 20 units away, lies beyond it.
			foreach (EnemyMovement2 e in new[] { near2, far2 }.Select(t => t.GetComponent<EnemyMovement2>())) { e.minRange = 2; e.maxRange = 10; }
			Host.Run(1f);
			Assert.True(Facing(look.transform, a.transform.position) > 0.999f);
			Assert.True(Facing(look2.transform, b.transform.position) > 0.999f);
			Assert.True(Facing(pod.transform, a.transform.position) > 0.999f);
			Assert.True(Facing(pod1.transform, a.transform.position) > 0.999f);
			// Vector3 equality in the stub allows a squared distance under 1e-10, so this holds to
			// within 1e-5 units; x comes from b at 20 while y and z stay 3 and 4.
			Assert.Equal(new Vector3(20, 3, 4), dot.transform.position);
			// near starts 5 units from the player and must end between 0.5 and 3 units closer, so
			// it moved but did not reach the player.
			Assert.InRange(near.position.x, 2f, 4.5f);
			// far, 20 units away, must not have moved at all.
			Assert.Equal(new Vector3(0, 0, 20), far.position);
			// near2 moves about one unit in the second, from -6 to near -5.
			Assert.InRange(near2.position.x, -5.1f, -4.9f);
			Assert.Equal(new Vector3(0, 0, -20), far2.position);
			// targetCounter is static and set on the type, so it switches every object of that
			// type: the pods now must face b and c.
			targetpod.targetCounter = 2;
			targetpod1.targetCounter = 3;
			// Moving b to -7 and running a single Step shows the dot follows within one frame.
			b.transform.position = new Vector3(-7, 0, 0);
			Host.Step();
			Assert.True(Facing(pod.transform, b.transform.position) > 0.999f);
			Assert.True(Facing(pod1.transform, c.transform.position) > 0.999f);
			Assert.Equal(-7f, dot.transform.position.x);
		}

		[Fact]
		public void HelliEffectOnReturnSwitchesOffTheObjectsOtherBehaviours()
		{
			GameObject heli = Make("Heli", typeof(HelliRotor), typeof(HelliEffect), typeof(AudioSource), typeof(RadarSystem));
			Host.Step();
			Assert.True(heli.GetComponent<HelliRotor>().enabled);
			// One Return press and one Step, so the key is handled in a single frame; after it
			// HelliRotor and RadarSystem must both be off while HelliEffect and the AudioSource
			// stay on.
			Host.KeyDown(KeyCode.Return);
			Host.Step();
			Assert.False(heli.GetComponent<HelliRotor>().enabled || heli.GetComponent<RadarSystem>().enabled);
			Assert.True(heli.GetComponent<HelliEffect>().enabled && heli.GetComponent<AudioSource>().enabled);
			// The log counts pin how often each message is written over these two frames.
			Assert.Equal(1, Host.log.Count(l => l == "Transform is here"));
			Assert.Equal(2, Host.log.Count(l => l == "Heli"));
		}

		[Fact]
		public void DestroyRemovesItsObjectAfterPointFourSecondsAndRagdollLooksAtRoot()
		{
			GameObject gone = Make("gone", typeof(destroy));
			GameObject root = Make("root");
			AS_RagdollReplace ragdoll = Child(Child(root, "hips"), "bone", typeof(AS_RagdollReplace)).GetComponent<AS_RagdollReplace>();
			AS_RagdollReplace set = Child(root, "set", typeof(AS_RagdollReplace)).GetComponent<AS_RagdollReplace>();
			// set gets its field filled beforehand, so it shows a preset value is kept, while
			// ragdoll, left empty, gets the root two levels above it.
			set.LootAtObject = gone;
			Host.Step();
			Assert.Same(root, ragdoll.LootAtObject);
			Assert.Same(gone, set.LootAtObject);
			Host.Run(0.38f);
			// Assert.True on an Object goes through the stub's implicit bool, which turns false
			// once the object is destroyed although the reference is still held, so the removal
			// must land between 0.38 s and 0.42 s.
			Assert.True(gone);
			Host.Run(0.04f);
			Assert.False(gone);
		}
	}
}
