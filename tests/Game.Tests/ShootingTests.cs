/*
 * Drives the shooting-side game scripts through small scripted scenes and checks their visible
 * effects: damage, sounds, animations, kill counters, dialogs, time scale and camera moves. Each
 * test builds objects with Make, Add, Body or Tagged, advances frames with Host.Step or Host.Run,
 * and then asserts on component state. Clean runs from the constructor and from Dispose, so the
 * static fields these scripts share start each test from fixed values. Hud also resets the host
 * and calls Clean itself, so one test can build several levels in turn. Fire and Fly move an
 * AS_Bullet through the frames until it is destroyed or 1000 steps pass.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ShootingTests : SceneTest, IDisposable
	{
		/// <summary>
		/// One clip is shared by every helper that sets HitSound, so a test can compare what an
		/// AudioSource played against this single object.
		/// </summary>
		readonly AudioClip clip = new AudioClip();

		/// <summary>
		/// xUnit builds a new instance for each test and disposes it afterwards, so cleaning in
		/// both places keeps statics left by one test from reaching the next.
		/// </summary>
		public ShootingTests() { Clean(); }

		public void Dispose() { Clean(); }

		// The statics these scripts keep across scenes, as a first scene finds them.
		static void Clean()
		{
			// Every public static field of these two types is set to a fresh default;
			// Activator.CreateInstance gives 0 or false for value-type fields.
			foreach (Type t in new[] { typeof(Hit_Head), typeof(FPSInputController) })
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
					f.SetValue(null, Activator.CreateInstance(f.FieldType));
			// GetFields() without flags returns public fields, and the null target means each
			// matching float field must be static; every one of them starts at 20.
			foreach (FieldInfo f in typeof(distanceMeter).GetFields().Where(f => f.FieldType == typeof(float))) f.SetValue(null, 20f);
			bar.barstop = false;
			CharterScript.speed = 1f;
		}

		/// <summary>
		/// The failure message shows b, so callers pass the expected value first and the actual one
		/// second.
		/// </summary>
		static void Near(Vector3 a, Vector3 b) { Assert.True(Vector3.Distance(a, b) < 0.01f, b.ToString()); }

		// An enemy's body collider, tagged eneN, carrying Status, Animation and charterscript2.
		Hit_Body Body(string tag, Vector3 at, GameObject cam = null, int hp = 100)
		{
			// Add puts Hit_Body after these types, so collider, Status, Animation, charterscript2
			// and AudioSource already exist on the object when Hit_Body is added.
			Hit_Body h = Add<Hit_Body>(tag, at, typeof(BoxCollider), typeof(Status), typeof(Animation), typeof(charterscript2), typeof(AudioSource));
			h.tag = tag;
			h.GetComponent<Status>().hp = hp;
			// The tests read hp from this same object's Status, so the collider is its own
			// RootObject.
			h.RootObject = h.gameObject;
			h.HitSound = clip;
			h.maincamera = cam;
			return h;
		}

		static Animation Anim(Component c) { return c.GetComponent<Animation>(); }

		static Animation Anim(GameObject g) { return g.GetComponent<Animation>(); }

		/// <summary>
		/// Appending typeof(T) makes T the last component added; the result is T read back from the
		/// new object.
		/// </summary>
		static T Add<T>(string name, Vector3 at, params Type[] more) where T : Component { return Make(name, at, more.Append(typeof(T)).ToArray()).GetComponent<T>(); }

		/// <summary>
		/// Unity's bool conversion turns false once the bullet is destroyed; the 1000-step cap
		/// stops a bullet that never hits from hanging a test.
		/// </summary>
		static void Fly(GameObject bullet) { for (int i = 0; bullet && i < 1000; i++) Host.Step(); }

		// The gun's shot: a bullet started 6 units before the target, flying until it is gone.
		static void Fire(Component target) { Fly(Make("bullet", target.transform.position - new Vector3(0, 0, 6), typeof(AS_Bullet))); }

		[Fact]
		public void BodyHitDamagesReactsAndCounts()
		{
			// The three enemies stand 5 units apart on x at z = 10, each straight ahead of its own
			// bullet. The attacker's walker is disabled so that it is expected to attack, not
			// walk, after its hit.
			Hit_Body walker = Body("ene1", new Vector3(0, 0, 10)), attacker = Body("ene2", new Vector3(5, 0, 10));
			Hit_Body weak = Body("ene3", new Vector3(10, 0, 10), hp: 11);
			attacker.GetComponent<charterscript2>().enabled = false;
			Host.Step();

			Fire(walker);
			Assert.Equal(new[] { clip }, walker.GetComponent<AudioSource>().played);
			// A body hit takes 10 of 100 hp and starts react at once, but enemycount1 only rises
			// on the following frame.
			Assert.True(walker.GetComponent<Status>().hp == 90 && Anim(walker).IsPlaying("react") && Hit_Body.enemycount1 == 0);
			Host.Step();
			Assert.Equal(1, Hit_Body.enemycount1);
			// react must still play at 0.6 s and give way to walk by 0.7 s.
			Host.Run(0.6f);
			Assert.True(Anim(walker).IsPlaying("react"));
			Host.Run(0.1f);
			Assert.True(Anim(walker).IsPlaying("walk"));

			Fire(attacker);
			Host.Run(0.75f);
			Assert.True(Anim(attacker).IsPlaying("attack"));

			// weak starts at 11 hp, so one 10-point hit leaves 1. By 0.8 s no animation plays and
			// enemycount3 is 1, even though hp is still above zero.
			Fire(weak);
			Host.Run(0.8f);
			Assert.True(weak.GetComponent<Status>().hp == 1 && !Anim(weak).isPlaying && Hit_Body.enemycount3 == 1);
		}

		[Fact]
		public void BodyHitOnJeepHealthAndEne6()
		{
			Application.loadedLevel = 15;
			GameObject cam = MainCamera();
			GameDialogs d = Dialogs(cam);
			// Each tag selects a different Hit_Body case: the jeep explodes, the health box hides
			// and shows its button, and ene6, given the camera, leads to the failed dialog.
			Hit_Body jeep = Body("jeeptarget", new Vector3(0, 0, 10)), box = Body("health", new Vector3(5, 0, 10)), ene6 = Body("ene6", new Vector3(10, 0, 10), cam);
			jeep.explosionObj = Make("explosion");
			jeep.blast = new AudioClip();
			box.healtbox = box.gameObject;
			box.healthboxbtn = Make("health button");
			box.healthboxbtn.SetActive(false);
			ene6.text = Make("failed text");
			Host.Step();

			Fire(jeep);
			// The explosion copy is found by the "(Clone)" suffix that Unity adds to instantiated
			// objects.
			Near(jeep.transform.position, GameObject.Find("explosion(Clone)").transform.position);
			Assert.Contains(jeep.blast, jeep.GetComponent<AudioSource>().played);
			Fire(box);
			Assert.True(!box.gameObject.activeSelf && box.healthboxbtn.activeSelf);

			Fire(ene6);
			// The failed dialog must appear between 1.9 and 2.1 s after the ene6 hit and pause the
			// game with timeScale 0.
			Host.Run(1.9f);
			Assert.False(d.failed.activeSelf);
			Host.Run(0.2f);
			Assert.True(d.failed.activeSelf && Time.timeScale == 0f);
		}

		[Fact]
		public void HeadHitTriplesDamageAndCountsOnce()
		{
			Hit_Body body = Body("ene3", new Vector3(0, 0, 10)), other = Body("ene2", new Vector3(5, 0, 10));
			// The head sits one unit above the body, but its RootObject is the body, so the damage
			// is charged to the body's Status.
			Hit_Head h = Add<Hit_Head>("head", new Vector3(0, 1, 10), typeof(BoxCollider), typeof(AudioSource));
			h.tag = "hit_head3";
			h.RootObject = body.gameObject;
			h.HitSound = clip;
			// The health box carries no Status.
			Hit_Body box = Add<Hit_Body>("health", new Vector3(10, 0, 10), typeof(BoxCollider), typeof(AudioSource));
			box.tag = "health";
			box.RootObject = box.gameObject;
			box.healtbox = box.gameObject;
			box.healthboxbtn = Make("health button");
			box.healthboxbtn.SetActive(false);
			Host.Step();

			Fire(h);
			Assert.Equal(new[] { clip }, h.GetComponent<AudioSource>().played);
			// A head hit deals 30, three times a body hit, so 100 drops to 70; it also sets the
			// static Hit_Head.head3 flag.
			Assert.True(body.GetComponent<Status>().hp == 70 && Hit_Head.head3);
			Host.Run(0.5f);
			Assert.Equal(1, Hit_Body.enemycount3);

			// Later hits count for their own enemy alone.
			Fire(other);
			Host.Step();
			// other is ene2, so only enemycount2 rises; enemycount3 staying at 1 shows that the
			// earlier head hit is not counted again.
			Assert.True(Hit_Body.enemycount2 == 1 && Hit_Body.enemycount3 == 1);
			Fire(box);
			Assert.True(!box.gameObject.activeSelf && box.healthboxbtn.activeSelf);
			// The box has no Status, so this checks that the health path ran without logging an
			// exception.
			Assert.False(Logged("Exception"));
		}

		[Fact]
		public void PlainHitSoundsWithoutDamage()
		{
			// The Status sits on a separate root and starts at 100 hp; Hit_Normal must play its
			// sound and leave that hp unchanged.
			GameObject root = Make("enemy", typeof(Status));
			Hit_Normal wall = Add<Hit_Normal>("wall", new Vector3(0, 0, 10), typeof(BoxCollider), typeof(AudioSource));
			wall.RootObject = root;
			wall.HitSound = clip;
			Fire(wall);
			Assert.Equal(100, root.GetComponent<Status>().hp);
			Assert.Equal(new[] { clip }, wall.GetComponent<AudioSource>().played);
		}

		/// <summary>
		/// The bullet starts at the origin, 10 units short of the target used below, with
		/// DetectRange 5.
		/// </summary>
		static GameObject Shot() { GameObject b = Make("bullet", typeof(AS_Bullet)); b.GetComponent<AS_Bullet>().DetectRange = 5; return b; }

		[Fact]
		public void BulletCameraFollowsTheShot()
		{
			AS_ActionCamera cam = Add<AS_ActionCamera>("action camera", new Vector3(0, 5, -20));
			Transform view = cam.transform;
			AP_BulletFollowPreset preset = Add<AP_BulletFollowPreset>("preset", Vector3.zero);
			GameObject target = Make("target", new Vector3(0, 0, 10), typeof(BoxCollider), typeof(Hit_Normal));

			Fly(Shot());
			// With no camera set on the preset, a shot leaves the action camera where it was and
			// time at normal speed.
			Assert.True(view.position == new Vector3(0, 5, -20) && Time.timeScale == 1f);

			preset.ActionCam = cam;
			GameObject b = Shot();
			Host.Step();
			// After one frame the camera sits at (0,0,-1), one unit behind the bullet's start at
			// the origin.
			Near(new Vector3(0, 0, -1), view.position);
			Host.Run(0.06f);
			// At 0.06 s the camera rides 1 unit to the side of the bullet, with time slowed to
			// 0.01 and a length offset of -4.
			Near(new Vector3(1, 0, -1), view.position - b.transform.position);
			Assert.True(Time.timeScale == 0.01f && cam.Follow && cam.LengthOffset == -4f);
			Fly(b);
			Vector3 at = view.position;
			// Once the bullet is gone, following stops, the camera looks at the struck target, and
			// time runs at 0.05.
			Assert.True(Time.timeScale == 0.05f && cam.ObjectLookAt == target && !cam.Follow);
			Host.Step();
			Near(at, view.position);
			// A dot product above 0.999 means the camera's forward is within about 2.6 degrees of
			// the line to the target.
			Assert.True(Vector3.Dot(view.forward, (target.transform.position - at).normalized) > 0.999f);

			// First sight alone: aside, at 0.1 of the speed.
			Host.Run(3.1f);
			// HitTarget is set by hand after 3.1 s, so the next shot is expected 1 unit aside and
			// 2 back at timeScale 0.1.
			cam.HitTarget = true;
			b = Shot();
			Host.Run(0.08f);
			Near(new Vector3(1, 0, -2), view.position - b.transform.position);
			Assert.Equal(0.1f, Time.timeScale);
		}

		[Fact]
		public void TargetBoardDropsEachTargetOnce()
		{
			// The player stands at x = 10, and the board is expected to end up facing
			// Vector3.right, toward the player.
			Make("Player", new Vector3(10, 0, 0)).tag = "Player";
			GameObject board = Make("board", typeof(s));
			GameObject[] marks = new GameObject[5];
			Hit_Body[] enes = new Hit_Body[5];
			for (int i = 0; i < 5; i++)
			{
				// Marks t1 to t5 pair with enemies ene1 to ene5, spaced 3 units apart along x at z
				// = 20.
				marks[i] = Tagged("t" + (i + 1)).gameObject;
				enes[i] = Body("ene" + (i + 1), new Vector3(3 * i, 0, 20));
			}
			Host.Step();

			for (int i = 0; i < 5; i++)
			{
				Fire(enes[i]);
				Host.Run(0.06f);
				// After enemy i is shot, marks 0 to i are gone and the rest remain in order;
				// Where(m => m) uses Unity's bool conversion to drop destroyed ones.
				Assert.Equal(marks.Skip(i + 1), marks.Where(m => m));
			}
			// Shooting ene1 again after its mark is gone must not log an exception.
			Fire(enes[0]);
			Host.Run(0.06f);
			Assert.False(Logged("Exception"));
			Near(Vector3.right, board.transform.forward);
		}

		[Fact]
		public void EnemyFiresWhileSeenElsePatrolsOnGround()
		{
			PlayerHealthScript health = Add<PlayerHealthScript>("Player", new Vector3(10, 0, 0));
			health.tag = "Player";
			health.health = 2;
			// The ground slab is 1 unit tall centred at y = -1, so its top is at -0.5; the soldier
			// is expected to settle at y = -0.4.
			Transform ground = Tagged("scene").transform;
			ground.position = new Vector3(0, -1, 0);
			ground.localScale = new Vector3(100, 1, 100);
			GameObject root = Make("enemy", typeof(Rigidbody), typeof(CharterScript), typeof(Animation));
			GameObject body = Child(root, "soldier", typeof(Animation), typeof(AudioSource), typeof(Enemy2));
			Enemy2 e = body.GetComponent<Enemy2>();
			e.Myself = root.transform;
			e.enemyshootingSound = clip;
			e.fireSpark = Child(body, "spark").transform;
			e.fireSpark.gameObject.SetActive(false);
			Host.Step();

			Assert.Equal(-0.4f, body.transform.position.y, 4);
			Vector3 point = e.targetPosition;
			// Stepping timethink + 1 frames must make the enemy pick a new patrol point.
			for (int i = e.timethink; i >= 0; i--) Host.Step();
			Assert.NotEqual(point, e.targetPosition);

			// With check set to 1 the enemy sees the player: it stands still (kinematic,
			// CharterScript off), fires with sound and spark, and turns to face the player.
			FPSInputController.check = 1;
			Host.Step();
			AudioSource sound = body.GetComponent<AudioSource>();
			Assert.True(Anim(body).IsPlaying("Fire_standing") && root.GetComponent<Rigidbody>().isKinematic && !root.GetComponent<CharterScript>().enabled);
			Assert.True(sound.isPlaying && sound.clip == clip && e.fireSpark.gameObject.activeSelf);
			Near((health.transform.position - body.transform.position).normalized, body.transform.forward);
			// The first hit lands between 2.9 and 3.1 s, taking health from 2 to 1, and the next
			// one by 6.2 s ends the game.
			Host.Run(2.9f);
			Assert.Equal(2, health.health);
			Host.Run(0.2f);
			Assert.True(health.health == 1 && !PlayerHealthScript.isGameOver);
			Host.Run(3.1f);
			Assert.True(PlayerHealthScript.isGameOver);
		}

		[Fact]
		public void EnemyShooterFiresOnReturnEveryHalfSecond()
		{
			EnemybulletShooter gun = Add<EnemybulletShooter>("shooter", Vector3.zero);
			// Turned 90 degrees about y, forward is +x, so the fired bullet's velocity is expected
			// to be (100,0,0).
			gun.transform.rotation = Quaternion.Euler(0, 90, 0);
			gun.spawner = Make("spawner", new Vector3(1, 2, 3)).transform;
			gun.bullet = Make("enemy bullet", typeof(Rigidbody)).transform;
			// One Rigidbody belongs to the bullet template, so subtracting 1 counts only the fired
			// copies.
			Func<int> shots = () => UnityEngine.Object.FindObjectsOfType(typeof(Rigidbody)).Length - 1;
			Action pull = () => { Host.KeyDown(KeyCode.Return); Host.Step(); };
			Host.Run(0.52f);
			pull();
			GameObject shot = GameObject.Find("enemy bullet(Clone)");
			Near(gun.spawner.position, shot.transform.position);
			Near(new Vector3(100, 0, 0), shot.GetComponent<Rigidbody>().velocity);
			// A press 0.3 s after a shot fires nothing, while one 0.5 s after it does, so shots
			// are at least half a second apart.
			Host.Run(0.3f);
			pull();
			Assert.Equal(1, shots());
			Host.Run(0.2f);
			pull();
			Assert.Equal(2, shots());
		}

		[Fact]
		public void StruckObjectGoesOnlyAfterABullet()
		{
			GameObject crate = Make("crate", typeof(CollisionDetection));
			// A rock hit does nothing; a bullet hit destroys the crate between 0.76 and 0.82 s
			// later.
			crate.SendMessage("OnCollisionEnter", new Collision(Tagged("Rock")));
			Host.Run(1f);
			Assert.True(crate);
			crate.SendMessage("OnCollisionEnter", new Collision(Tagged("Bullet")));
			Host.Run(0.76f);
			Assert.True(crate);
			Host.Run(0.06f);
			Assert.False(crate);
		}

		static Collider Tagged(string tag)
		{
			GameObject g = Make(tag, typeof(BoxCollider));
			g.tag = tag;
			return g.GetComponent<Collider>();
		}

		static TextMesh Text() { return Make("text", typeof(TextMesh)).GetComponent<TextMesh>(); }

		// A sniper level's HUD (playerhealth) and dialogs.
		playerhealth Hud(int level, out GameDialogs d)
		{
			// Resetting the host and the statics here lets one test build several levels in turn.
			Host.Reset();
			Clean();
			Application.loadedLevel = level;
			GameObject cam = MainCamera();
			d = Dialogs(cam);
			playerhealth p = Add<playerhealth>("hud", Vector3.zero);
			p.tm_enemy = Text();
			p.bullet = Text();
			p.bulletfinish = Text();
			p.bloodscreen = Make("blood");
			p.maincamera = cam;
			p.BreifCaseInfo = Make("briefcase");
			p.BreifCaseInfo.SetActive(false);
			p.BulletMagnizine = 10;
			Host.Step();
			return p;
		}

		[Fact]
		public void MagazineShowsAndEmptyOrBarStopFails()
		{
			playerhealth p = Hud(5, out GameDialogs d);
			// Magzine is static, and the HUD shows its value in bullet.text on the next frame.
			playerhealth.Magzine = 7;
			Host.Step();
			Assert.Equal("7", p.bullet.text);
			// An empty magazine shows the out-of-bullets text, and the level fails within 0.3 s.
			playerhealth.Magzine = 0;
			Host.Step();
			Assert.Equal("You have used all the Bullets.", p.bulletfinish.text);
			Host.Run(0.3f);
			Assert.True(d.failed.activeSelf && Time.timeScale == 0f);

			Hud(5, out d);
			// bar.barstop, which the bar sets when it runs empty, fails the level the same way.
			bar.barstop = true;
			Host.Run(0.3f);
			Assert.True(d.failed.activeSelf && Time.timeScale == 0f);
		}

		[Fact]
		public void KillGoalsAndSpeedPerScene()
		{
			// Each pair is a level and its kill goal: levels 6, 9 and 11 need 4, 5 and 6 kills.
			foreach (int[] goal in new[] { new[] { 6, 4 }, new[] { 9, 5 }, new[] { 11, 6 } })
			{
				Hud(goal[0], out GameDialogs d);
				playerhealth.Enemycounter = goal[1] - 1;
				Host.Run(2.5f);
				Assert.False(d.success.activeSelf);
				// One short of the goal, nothing happens; at the goal, success shows between 1.9
				// and 2.1 s and time stops.
				playerhealth.Enemycounter = goal[1];
				Host.Run(1.9f);
				Assert.False(d.success.activeSelf);
				Host.Run(0.2f);
				Assert.True(d.success.activeSelf && Time.timeScale == 0f);
			}
			// Level 7 with 5 kills shows the briefcase info instead of the success dialog.
			playerhealth b = Hud(7, out GameDialogs d7);
			playerhealth.Enemycounter = 5;
			Host.Run(2.5f);
			Assert.True(b.BreifCaseInfo.activeSelf && !d7.success.activeSelf);
			// Levels 3 and 4 set CharterScript.speed to 2 and 10 when the HUD starts, up from the
			// 1 that Clean leaves.
			Hud(3, out d7);
			Assert.Equal(2f, CharterScript.speed);
			Hud(4, out d7);
			Assert.Equal(10f, CharterScript.speed);
		}

		[Fact]
		public void MuzzleFireCopiesChunksEverySecond()
		{
			// Every type whose name starts with gunparticles gets the same checks, each in a fresh
			// host.
			foreach (Type t in typeof(gunparticles).Assembly.GetTypes().Where(t => t.Name.StartsWith("gunparticles")))
			{
				Host.Reset();
				GameObject chunks = Make("chunks");
				chunks.tag = "chunks";
				Behaviour fire = (Behaviour)Make("enemy", t).GetComponent(t);
				// The fields are set by reflection because each variant is its own type with its
				// own chunks and position fields.
				t.GetField("chunks").SetValue(fire, chunks);
				t.GetField("position").SetValue(fire, Make("muzzle", new Vector3(3, 4, 5)));
				// Skip(1) leaves out the original tagged chunks object, so only the copies are
				// counted.
				Func<GameObject[]> copies = () => GameObject.FindGameObjectsWithTag("chunks").Skip(1).ToArray();
				// One copy exists by 0.92 s and two by 1.12 s, all at the muzzle; once the
				// component is disabled, no more copies appear.
				Host.Run(0.92f);
				Assert.Single(copies());
				Host.Run(0.2f);
				Assert.Equal(2, copies().Length);
				Assert.All(copies(), c => Near(new Vector3(3, 4, 5), c.transform.position));
				fire.enabled = false;
				Host.Run(2f);
				Assert.Equal(2, copies().Length);
			}
		}

		// The shooting scene: the player (its mesh the second child) and seven enemies.
		GameObject[] Shooting(out playerControll pc)
		{
			Dialogs(MainCamera());
			pc = Add<playerControll>("Player", Vector3.zero, typeof(RadarSystem));
			pc.tag = "Player";
			pc.isShootingScene = true;
			Child(pc.gameObject, "gun");
			// The mesh must be the second child, after gun, because the talk test reads
			// GetChild(1).
			Child(pc.gameObject, "mesh", typeof(SkinnedMeshRenderer));
			GameObject[] enes = new GameObject[7];
			for (int i = 0; i < 7; i++)
			{
				enes[i] = Make("ene" + (i + 1), new Vector3(5 * i, 0, 30), typeof(PlayerDetector), typeof(distanceMeter), typeof(charterscript2), typeof(charterstop), typeof(LookAtTarget), typeof(Animation), typeof(AudioSource));
				// Each enemy gets its 1-based number as PlayerDetector.tag and is stored in
				// playerControll's field of the same number.
				enes[i].GetComponent<PlayerDetector>().tag = i + 1;
				enes[i].GetComponent<charterstop>().enabled = false;
				typeof(playerControll).GetField("ene" + (i + 1)).SetValue(pc, enes[i]);
			}
			// Only ene1 carries gunparticles, which the patrol test expects to be off.
			gunparticles fire = enes[0].AddComponent<gunparticles>();
			fire.chunks = Make("chunks");
			fire.position = enes[0];
			return enes;
		}

		[Fact]
		public void EnemiesStopWithinTenPatrolFromFifteen()
		{
			GameObject[] enes = Shooting(out playerControll pc);
			GameObject e = enes[0];
			Host.Run(1f);
			Assert.All(enes, n => Assert.Equal(pc.transform, n.GetComponent<LookAtTarget>().target));

			// At 9 units from the player the enemy stops: charterstop takes over from the walker
			// and run plays.
			e.transform.position = new Vector3(0, 0, 9);
			Host.Run(0.04f);
			Assert.True(!e.GetComponent<charterscript2>().enabled && e.GetComponent<charterstop>().enabled && Anim(e).IsPlaying("run"));

			// At 16 units the enemy patrols again, with walk playing and charterstop, muzzle fire
			// and sound all off.
			e.transform.position = new Vector3(0, 0, 16);
			Host.Run(0.04f);
			Assert.True(e.GetComponent<charterscript2>().enabled && Anim(e).IsPlaying("walk"));
			Assert.False(e.GetComponent<charterstop>().enabled || e.GetComponent<gunparticles>().enabled || e.GetComponent<AudioSource>().enabled);
		}

		[Fact]
		public void TalkTriggersAndBriefcase()
		{
			playerControll pc = null;
			foreach (string tag in new[] { "indi", "indi2" })
			{
				Host.Reset();
				GameObject[] enes = Shooting(out pc);
				// ene1 and ene7 start inactive, so the trigger can be seen turning them on.
				enes[0].SetActive(false);
				enes[6].SetActive(false);
				Collider trigger = Tagged(tag);
				Host.Step();
				pc.SendMessage("OnTriggerEnter", trigger);
				// Skip(2).Take(4) selects ene3 to ene6, none of which may be active after the
				// trigger.
				Assert.False(trigger.gameObject.activeSelf || pc.GetComponent<RadarSystem>().enabled || pc.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled);
				Assert.True(enes[0].activeSelf && enes[6].activeSelf);
				Assert.DoesNotContain(enes.Skip(2).Take(4), e => e.activeSelf);
				Host.Run(0.4f);
				// ene1 plays sittalk by 0.4 s; by 7.6 s it idles and ene2 plays sittalking.
				Assert.True(Anim(enes[0]).IsPlaying("sittalk"));
				Host.Run(7.2f);
				Assert.True(Anim(enes[0]).IsPlaying("idle") && Anim(enes[1]).IsPlaying("sittalking"));
			}
			// pc comes from the last loop pass; the briefcase trigger must vanish, and success
			// shows between 0.9 and 1.1 s.
			Collider bcase = Tagged("bcase");
			pc.SendMessage("OnTriggerEnter", bcase);
			Assert.False(bcase.gameObject.activeSelf);
			GameDialogs d = Camera.main.GetComponent<GameDialogs>();
			Host.Run(0.9f);
			Assert.False(d.success.activeSelf);
			Host.Run(0.2f);
			Assert.True(d.success.activeSelf);
		}

		[Fact]
		public void AttackAwakeResetsCounters()
		{
			playerhealth.Enemycounter = 3;
			playerhealth.bulletcounter = 7;
			// Both counters reset as soon as attack is added, with no frame step.
			Make("enemies", typeof(attack));
			Assert.Equal(0, playerhealth.Enemycounter);
			Assert.Equal(0, playerhealth.bulletcounter);
		}
	}
}
