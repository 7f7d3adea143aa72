/*
 * Builds fights from enemies, a player fighter, a camera intro and police, then advances simulated
 * time. It checks when scripts switch movement, animations, sounds, materials, health and dialogs.
 * Enemy and Fighter give each enemy a number and point its LookAtTarget at the player. Intro fills
 * LevelStart with its actors and keeps the playable set hidden until the intro ends. Many checks
 * bracket a timed event between two Run calls, for example unchanged at 1.9 s and changed by 2.1
 * s. Statics on TimeController, DetectEnemyNum and bar2 carry state between scripts, so some tests
 * set them first.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MeleeTests : SceneTest
	{
		static T C<T>(GameObject g) { return g.GetComponent<T>(); }
		static Animation Anim(GameObject g) { return g.GetComponent<Animation>(); }
		static float Z(GameObject g) { return g.transform.position.z; }

		/// <summary>An enemy: its number on its PlayerDetector, a distanceMeter, two life marks under its first child.</summary>
		static GameObject Enemy(int n, Vector3 p)
		{
			// LookAtTarget starts disabled so the tests can see the scripts turn it on.
			GameObject e = Make("Enemy" + n, p, typeof(BoxCollider), typeof(PlayerDetector), typeof(distanceMeter), typeof(charterscript2), typeof(LookAtTarget), typeof(Animation));
			e.tag = "Enemy";
			// The enemy's number goes on PlayerDetector; the front-ray test reads it back as
			// DetectEnemyNum.enemyTag.
			C<PlayerDetector>(e).tag = n;
			C<LookAtTarget>(e).enabled = false;
			// marks is the first child, and the melee test reads its two children as hit marks.
			GameObject marks = Child(e, "marks");
			Child(marks, "mark1", typeof(MeshRenderer));
			Child(marks, "mark2", typeof(MeshRenderer));
			return e;
		}

		/// <summary>The player with its front ray and enemyDetector over the scene's Enemies.</summary>
		static enemyDetector Fighter(GameObject[] enemies)
		{
			GameObject p = Make("Player", typeof(Animation), typeof(AudioSource), typeof(DetectEnemyNum), typeof(enemyDetector));
			p.tag = "Player";
			enemyDetector d = C<enemyDetector>(p);
			d.player = p;
			d.Enemies = enemies;
			d.newMaterial = new Material();
			// Null slots in the Enemies array are skipped.
			foreach (GameObject e in enemies) if (e) C<LookAtTarget>(e).target = p.transform;
			return d;
		}

		static LevelStart Intro(GameObject cam, int level)
		{
			LevelStart ls = C<LevelStart>(cam);
			ls.level = level;
			// ene2 gets a gun with chunks and position set, since the intro may enable it.
			ls.ene1 = Make("ene1", typeof(charterscript2), typeof(Animation));
			ls.ene2 = Make("ene2", typeof(Animation), typeof(gunparticles4));
			C<gunparticles4>(ls.ene2).chunks = Make("chunks");
			C<gunparticles4>(ls.ene2).position = ls.ene2;
			ls.ene5 = Make("ene5", typeof(charterscript2), typeof(Animation));
			// fake shows during the intro; original and Md stay hidden until it ends.
			ls.fake = Make("fake");
			ls.original = Make("original");
			ls.original.SetActive(false);
			ls.Md = Make("Md");
			ls.Md.SetActive(false);
			return ls;
		}

		[Fact]
		public void MeleeEnemyClosesInStopsInReachPunchesBackAndDiesOnTheThirdBlow()
		{
			GameObject e = Enemy(1, new Vector3(0, 0, 4.5f));
			// Eleven slots with only the first filled; slot 1 is filled later for the second
			// enemy.
			enemyDetector d = Fighter(new GameObject[11] { e, null, null, null, null, null, null, null, null, null, null });
			GameObject p = d.player;
			bar2 bar = Make("bar", typeof(bar2)).GetComponent<bar2>();
			bar.healthDecriment = 0.01f;
			// At 4.5 units the enemy stands and faces the player instead of walking.
			Host.Step();
			Assert.False(C<charterscript2>(e).enabled);
			Assert.True(C<LookAtTarget>(e).enabled);
			// At 7.5 units it walks instead, with LookAtTarget off.
			p.transform.position = new Vector3(0, 0, -3);
			Host.Step();
			Assert.True(C<charterscript2>(e).enabled);
			Assert.False(C<LookAtTarget>(e).enabled);

			p.transform.position = Vector3.zero;
			// Walking in from 4.5 units, it halts between 1.4 and 1.5 units from the player within
			// 1.4 s.
			Host.Run(1.4f);
			Assert.InRange(Vector3.Distance(e.transform.position, p.transform.position), 1.4f, 1.5f);
			Assert.False(Anim(e).IsPlaying("walk"));
			// Within 1.3 s more it punches: the player reacts, two sounds play, and the bar,
			// drained in 0.01 steps, sits between 0.4 and 0.6.
			Host.Run(1.3f);
			Assert.True(Anim(e).IsPlaying("punch"));
			Assert.True(Anim(p).IsPlaying("react"));
			Assert.Equal(2, C<AudioSource>(p).played.Count);
			Assert.InRange(bar.transform.localScale.x, 0.4f, 0.6f);

			// The first punch makes the enemy react; after that the first mark takes newMaterial
			// and the second is still unset.
			d.btn_Punch();
			Host.Run(0.5f);
			Assert.True(Anim(e).IsPlaying("react"));
			Host.Run(2.1f);
			Transform marks = e.transform.GetChild(0);
			Assert.Same(d.newMaterial, C<MeshRenderer>(marks.GetChild(0).gameObject).material);
			Assert.Null(C<MeshRenderer>(marks.GetChild(1).gameObject).material);
			d.btn_Kick();
			Host.Run(2.6f);
			Assert.Same(d.newMaterial, C<MeshRenderer>(marks.GetChild(1).gameObject).material);
			int kills = TimeController.enemyCounter;
			// The third blow kills: death plays and the marks hide, but the object still exists.
			d.btn_Punch();
			Host.Run(0.8f);
			Assert.True(Anim(e).IsPlaying("death"));
			Assert.False(marks.gameObject.activeSelf);
			Assert.True(e);
			// A second enemy steps into the front ray, out of reach: the first one still dies.
			GameObject e2 = d.Enemies[1] = Enemy(2, new Vector3(0, 0, 1.8f));
			C<LookAtTarget>(e2).target = p.transform;
			Host.Run(2f);
			Assert.False(e);
			Assert.True(e2);
			Assert.Equal(kills + 1, TimeController.enemyCounter);
		}

		static bool Fires(GameObject g, Behaviour gun)
		{
			// Firing means the gun is on, attack plays, walking is off and the gunshot flag
			// bar2.playerHealth2 is set.
			return gun.enabled && Anim(g).IsPlaying("attack") && !C<charterscript2>(g).enabled && bar2.playerHealth2;
		}

		[Theory, InlineData(true), InlineData(false)]
		public void SceneFourGunmenFireAtOnceWhenTurnedElseLaterAndPatrolOutOfRange(bool farTurned)
		{
			// Level 4 selects this scene's gunmen; the gunshot flag starts clear so that Fires
			// sees the gun set it.
			Application.loadedLevel = 4;
			bar2.playerHealth2 = false;
			GameObject[] all = new GameObject[13];
			// Slots 11 and 12 of a 13-slot array, 10 and 4 units out on the -x side.
			GameObject far = all[11] = Enemy(12, new Vector3(-10, 0, 0));
			GameObject near = all[12] = Enemy(13, new Vector3(-4, 0, 0));
			Behaviour farGun = far.AddComponent<gunparticles11>(), nearGun = near.AddComponent<gunparticles2>();
			farGun.enabled = nearGun.enabled = false;
			C<gunparticles11>(far).chunks = C<gunparticles2>(near).chunks = Make("chunks");
			C<gunparticles11>(far).position = far;
			C<gunparticles2>(near).position = near;
			(farTurned ? far : near).transform.rotation = Quaternion.Euler(0, 90, 0);
			// Euler (0, 90, 0) turns forward to +x, toward the player at the origin; that enemy
			// fires on the first step.
			enemyDetector d = Fighter(all);
			GameObject now = farTurned ? far : near, later = farTurned ? near : far;
			Behaviour nowGun = farTurned ? farGun : nearGun, laterGun = farTurned ? nearGun : farGun;

			Host.Step();
			Assert.True(Fires(now, nowGun));
			Assert.False(laterGun.enabled);
			// The other gun is still off at 1.9 s when the far enemy was turned, or at 5.9 s when
			// the near one was, and is on 0.2 s later.
			Host.Run(farTurned ? 1.9f : 5.9f);
			Assert.False(laterGun.enabled);
			Host.Run(0.2f);
			Assert.True(Fires(later, laterGun));

			// At x = 30 the player is out of range: the first gunman drops its gun and walks
			// again.
			d.player.transform.position = new Vector3(30, 0, 0);
			Host.Step();
			Assert.True(C<charterscript2>(now).enabled);
			Assert.False(nowGun.enabled);
			Assert.True(Anim(now).IsPlaying("walk"));
		}

		[Fact]
		public void FrontRayTargetsAnEnemyOnceAndKicksThePoliceFree()
		{
			GameObject e = Enemy(7, new Vector3(0, 0, 2));
			Anim(e).Play("walk");
			GameObject p = Make("Player", typeof(Animation), typeof(DetectEnemyNum));
			// The player's front ray finds the enemy, stores it with its number 7, and stops it in
			// idle.
			Host.Step();
			Assert.Same(e, DetectEnemyNum.target);
			Assert.Equal(7, DetectEnemyNum.enemyTag);
			Assert.False(C<charterscript2>(e).enabled);
			Assert.True(Anim(e).IsPlaying("idle"));
			// A second walk is not undone, so the hit acts only once.
			Anim(e).Play("walk");
			Host.Step();
			Assert.True(Anim(e).IsPlaying("walk"));
			// On level 10 with anicontroller set, the enemy's animation stops altogether.
			Application.loadedLevel = 10;
			DetectEnemyNum.anicontroller = true;
			Host.Step();
			Assert.False(Anim(e).isPlaying);

			// The enemy is hidden so the ray next meets the police.
			e.SetActive(false);
			GameObject cam = MainCamera(typeof(TimeController), typeof(LevelStart));
			LevelStart ls = Intro(cam, 0);
			// A start time of 99 keeps the intro from ending during the test.
			ls.levelStartTime = 99;
			C<charterscript2>(ls.ene5).enabled = false;
			GameObject police = Make("police", new Vector3(0, 0, 1.5f), typeof(BoxCollider));
			police.tag = "police";
			// Police 1.5 units ahead make the player kick.
			Host.Step();
			Assert.True(Anim(p).IsPlaying("kick"));
			// The police stays put for 0.98 s, then moves toward the player over the next 0.5 s,
			// and within 0.6 s more it is tagged done and the escape flag is set.
			Host.Run(0.98f);
			Assert.Equal(1.5f, Z(police));
			Host.Run(0.5f);
			Assert.InRange(Z(police), 0.1821f, 1.45f);
			Assert.False(DetectEnemyNum.hasEscaped);
			Host.Run(0.6f);
			Assert.Equal("done", police.tag);
			Assert.True(DetectEnemyNum.hasEscaped);
			// SetTar2 is logged exactly once, and ene5 starts walking.
			Assert.Single(Host.log.FindAll(l => l.Contains("SetTar2")));
			Assert.True(C<charterscript2>(ls.ene5).enabled);
			Assert.True(Anim(ls.ene5).IsPlaying("walk"));
		}

		[Fact]
		public void ArrestingEnemyStopsOnceWhenItsRayMeetsThePlayer()
		{
			Make("Player", typeof(BoxCollider)).tag = "Player";
			// The cop stands 1.7 units behind the player's collider with its controller on.
			GameObject cop = Make("cop", new Vector3(0, 0, -1.7f), typeof(CharacterController), typeof(LookAtTarget), typeof(Animation), typeof(arrestPlayer));
			C<LookAtTarget>(cop).enabled = false;
			Host.Step();
			Assert.True(C<CharacterController>(cop).enabled);
			// At 1.2 units its ray meets the player: controller off, LookAtTarget on, idle.
			cop.transform.position = new Vector3(0, 0, -1.2f);
			Host.Step();
			Assert.False(C<CharacterController>(cop).enabled);
			Assert.True(C<LookAtTarget>(cop).enabled);
			Assert.True(Anim(cop).IsPlaying("idle"));
			// The re-enabled controller stays on, so the stop happens only once.
			C<CharacterController>(cop).enabled = true;
			Host.Step();
			Assert.True(C<CharacterController>(cop).enabled);
		}

		[Fact]
		public void PoliceCarStopsWithPoliceTenAhead()
		{
			GameObject car = Make("car", typeof(charterscript2), typeof(policeCarDetector));
			// Police at z = 10.7; the car still drives on the first step and has stopped within
			// 0.5 s after advancing between 0.1 and 0.3.
			Make("police", new Vector3(0, 0, 10.7f), typeof(BoxCollider)).tag = "police";
			Host.Step();
			Assert.True(C<charterscript2>(car).enabled);
			Host.Run(0.5f);
			Assert.False(C<charterscript2>(car).enabled);
			Assert.InRange(Z(car), 0.1f, 0.3f);
		}

		[Fact]
		public void MeleeHealthBarDrainsTakesTheGunshotAndFailsAtZero()
		{
			GameDialogs dia = Dialogs(MainCamera());
			bar2 bar = Make("bar", typeof(bar2)).GetComponent<bar2>();
			GameObject player = bar.player = Make("Player", typeof(RadarSystem), typeof(Animation));
			bar.joy = Make("joy");
			bar.btn = Make("btn");
			bar.healthDecriment = 0.1f;
			// With a decrement of 0.1, one step with the hit flag takes the scale from 1 to 0.9.
			Host.Step();
			bar2.playerHealth = true;
			Host.Step();
			Assert.Equal(0.9f, bar.transform.localScale.x, 3);
			bar2.playerHealth = false;
			// The gunshot flag drops it to 0.2, turns off the radar and hides the button.
			bar2.playerHealth2 = true;
			Host.Step();
			Assert.Equal(0.2f, bar.transform.localScale.x, 3);
			Assert.False(C<RadarSystem>(player).enabled);
			Assert.False(bar.btn.activeSelf);
			// By 1.02 s the joystick is hidden and the player dies.
			Host.Run(1.02f);
			Assert.False(bar.joy.activeSelf);
			Assert.True(Anim(player).IsPlaying("death"));
			// At 2.5 s later the scale reads 0.165 and the failed dialog is still hidden.
			Host.Run(2.5f);
			Assert.Equal(0.165f, bar.transform.localScale.x, 3);
			Assert.False(dia.failed.activeSelf);
			// A hit now clears the flag, shows failed and freezes time.
			bar2.playerHealth = true;
			Host.Run(0.2f);
			Assert.False(bar2.playerHealth);
			Assert.True(dia.failed.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Host.Run(0.2f);
			// Hiding the dialog and resuming time does not bring it back, so it shows once.
			dia.failed.SetActive(false);
			Time.timeScale = 1;
			Host.Run(0.2f);
			Assert.False(dia.failed.activeSelf);
		}

		[Theory]
		[InlineData(2, "death", "punch", 7)]
		[InlineData(4, "death", "idle", 3)]
		[InlineData(5, "kick", "react", 8)]
		[InlineData(7, "death", "punch", 7)]
		[InlineData(8, "kick", "react", 8)]
		public void LevelIntroPlaysItsFightThenRevealsTheGame(int level, string last1, string last2, int blows)
		{
			GameObject cam = MainCamera(typeof(TimeController), typeof(LevelStart));
			LevelStart ls = Intro(cam, level);
			// The intro ends at 5 s; 4.9 s is just before and 5.1 s just after.
			ls.levelStartTime = 5;
			Host.Run(4.9f);
			// Camera audio plays one sound per blow, from 3 to 8 depending on the level.
			Assert.Equal(blows, C<AudioSource>(cam).played.Count);
			Assert.True(Anim(ls.ene1).IsPlaying(last1));
			Assert.True(Anim(ls.ene2).IsPlaying(last2));
			// ene2's gun is on for every level except 4.
			Assert.Equal(level != 4, C<gunparticles4>(ls.ene2).enabled);
			Assert.True(ls.fake.activeSelf);
			Assert.False(ls.Md.activeSelf);
			// Past 5 s the fake set hides, original and Md show, and TimeController turns off.
			Host.Run(0.2f);
			Assert.False(ls.fake.activeSelf);
			Assert.True(ls.original.activeSelf);
			Assert.True(ls.Md.activeSelf);
			Assert.False(C<TimeController>(cam).enabled);
		}

		[Theory, InlineData(3), InlineData(2)]
		public void SceneNineEscapeSucceedsWithThreeKillsElseThePrisonerIsCaught(int kills)
		{
			// On level 9 with the escape flag set, the kill counter decides the outcome.
			Application.loadedLevel = 9;
			GameObject cam = MainCamera(typeof(TimeController), typeof(LevelStart));
			GameDialogs dia = Dialogs(cam);
			LevelStart ls = Intro(cam, 0);
			// A start time of 99 keeps the intro running; ene1 starts hidden and still.
			ls.levelStartTime = 99;
			ls.ene1.SetActive(false);
			C<charterscript2>(ls.ene1).enabled = false;
			Host.Step();
			TimeController.enemyCounter = kills;
			DetectEnemyNum.hasEscaped = true;
			if (kills == 3)
			{
				// With three kills, success shows between 6.9 and 7.1 s.
				Host.Run(6.9f);
				Assert.False(dia.success.activeSelf);
				Host.Run(0.2f);
				Assert.True(dia.success.activeSelf);
			}
			else
			{
				// With fewer kills ene1 appears and walks within 0.04 s; by 6.34 s ene1 punches
				// and ene5 dies, and failed shows within 3 s more.
				Host.Run(0.04f);
				Assert.True(ls.ene1.activeSelf);
				Assert.True(C<charterscript2>(ls.ene1).enabled);
				Host.Run(6.3f);
				Assert.False(C<charterscript2>(ls.ene1).enabled || C<charterscript2>(ls.ene5).enabled);
				Assert.True(Anim(ls.ene1).IsPlaying("punch"));
				Assert.True(Anim(ls.ene5).IsPlaying("death"));
				Assert.False(dia.failed.activeSelf);
				Host.Run(3f);
				Assert.True(dia.failed.activeSelf);
				Assert.False(dia.success.activeSelf);
			}
			// Either outcome freezes time.
			Assert.Equal(0f, Time.timeScale);
		}
	}
}
