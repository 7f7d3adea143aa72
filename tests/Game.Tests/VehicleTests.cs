/*
 * Exercises the vehicle and helicopter scripts by building small scenes, advancing frames, and
 * checking activation, transforms, counters and dialogs. Park builds a parked dummy car that the
 * player enters through carPicker; Drive builds a driven car with VehicleCollisionDetecter. Both
 * use Ui for the shared camera, controls and five images, and Wire hands those to whichever script
 * is given. The instance fields hold the scene for the single test that built it. The remaining
 * tests cover the health bar, the helicopter approach, landing and crash raycasts, and rotating
 * parts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class VehicleTests : SceneTest
	{
		GameObject player, mainCam, carCam, controls, joy, btnChar, btnPunch, dummy, car;
		GameObject[] ui, health, hearts;
		GameDialogs dialogs;

		/// <summary>
		/// Returns the same object, so it can be built and hidden in one expression.
		/// </summary>
		static GameObject Off(GameObject g) { g.SetActive(false); return g; }
		/// <summary>
		/// The BoxCollider is added last and returned, so collision and trigger messages can carry
		/// it.
		/// </summary>
		static Collider Box(string name, string tag, Vector3 at = default, params System.Type[] more)
		{
			GameObject g = Make(name, at, more);
			g.tag = tag;
			return g.AddComponent<BoxCollider>();
		}
		static GameObject[] Many(int n) { return Enumerable.Range(0, n).Select(i => Make("o" + i)).ToArray(); }
		/// <summary>
		/// An image counts as shown when its Image component is enabled, not when its GameObject is
		/// active.
		/// </summary>
		bool Shown(int i) { return ui[i].GetComponent<Image>().enabled; }

		void Ui(bool on)
		{
			carCam = Off(Make("carCam"));
			controls = Off(Make("controls"));
			ui = new GameObject[5];
			// All five images start in the same state, so a test can see which ones the script
			// turned.
			for (int i = 0; i < 5; i++) (ui[i] = Make("ui" + i, typeof(Image))).GetComponent<Image>().enabled = on;
		}

		/// <summary>
		/// dynamic lets carPicker, carLeaver and VehicleCollisionDetecter share this wiring,
		/// provided each has fields with these names; a missing one fails only at run time.
		/// </summary>
		void Wire(dynamic s)
		{
			s.carControlls = controls; s.gas = ui[0]; s.back = ui[1]; s.left = ui[2]; s.right = ui[3]; s.handBrake = ui[4];
		}

		void Park(int tag)
		{
			mainCam = MainCamera();
			player = Make("Player", typeof(CharacterController), typeof(carPicker));
			dummy = Box("dummyCar3", "car", new Vector3(4, 0, 9), typeof(charterscript2)).gameObject;
			// The tag decides whether touching the dummy swaps in the drivable car; the tests use
			// 7 to refuse and 3 to accept.
			dummy.GetComponent<charterscript2>().tag = tag;
			dummy.transform.rotation = Quaternion.Euler(0, 90, 0);
			// The leave test expects tyres 1 to 4 to stop turning.
			for (int i = 0; i < 5; i++) Child(dummy, "tyre" + i, typeof(tyrerotate));
			car = Off(Make("car3", typeof(RadarSystem)));
			car.GetComponent<RadarSystem>().enabled = false;
			Ui(false);
			var p = player.GetComponent<carPicker>();
			Wire(p);
			p.dummyCar3 = dummy; p.car3 = car; p.carCam = carCam; p.mainCam = mainCam; p.joyStick = joy = Make("joy");
			p.btn_Character = btnChar = Off(Make("btnChar"));
			p.btn_Punch = btnPunch = Make("btnPunch");
			p.playerHealth = health = Many(2);
			Host.Step();
		}

		/// <summary>
		/// Sends the collision that the CharacterController would report on touching the dummy car.
		/// </summary>
		void Touch() { player.SendMessage("OnControllerColliderHit", new ControllerColliderHit(dummy.GetComponent<Collider>())); }

		[Fact]
		public void TouchingCarTaggedOneToFiveSwapsItIn()
		{
			Park(7);
			Touch();
			// With tag 7 the health icons and punch button go and the character button appears,
			// but no car or car camera takes over.
			Assert.False(health[0].activeSelf || health[1].activeSelf || btnPunch.activeSelf || car.activeSelf || carCam.activeSelf);
			Assert.True(btnChar.activeSelf && player.activeSelf && dummy.activeSelf && joy.activeSelf);

			dummy.GetComponent<charterscript2>().tag = 3;
			Touch();
			Assert.Equal(car, carPicker.selectedCar);
			Assert.Equal(dummy.transform.position, car.transform.position);
			Assert.Equal(dummy.transform.rotation, car.transform.rotation);
			// With tag 3 the car takes the dummy's position and rotation, becomes the static
			// selectedCar, and shows camera, controls, gas and handbrake; the player, main camera
			// and joystick are switched off.
			Assert.True(car.activeSelf && carCam.activeSelf && controls.activeSelf && Shown(0) && Shown(4) && car.GetComponent<RadarSystem>().enabled);
			Assert.False(dummy.activeSelf || mainCam.GetComponent<Camera>().enabled || joy.activeSelf || player.activeSelf);
		}

		[Fact]
		public void LeavingCarParksCopyAndPlayerStandsAtCube()
		{
			Park(3);
			Touch();
			car.transform.position = new Vector3(20, 3, 30);
			car.transform.rotation = Quaternion.Euler(0, 45, 0);
			var l = Make("btn_Car").AddComponent<carLeaver>();
			Wire(l);
			l.playerHealth = health; l.playerLife = Many(5); l.btn_Punch = btnPunch; l.btn_Character = btnChar;
			l.player = player; l.playerCube3 = Make("cube3", new Vector3(18, 1, 30)); l.dummyCar3 = dummy; l.car3 = car;
			l.mainCam = mainCam; l.carCam = carCam; l.joyStick = joy;
			// Leaving puts the player at cube3 and parks the dummy at the car's x and z with y set
			// to 1.6, keeping the car's rotation.
			l.btn_Transformar();
			Assert.True(player.activeSelf && dummy.activeSelf && joy.activeSelf && btnPunch.activeSelf && health[1].activeSelf && mainCam.GetComponent<Camera>().enabled);
			Assert.Equal(new Vector3(18, 1, 30), player.transform.position);
			Assert.Equal(new Vector3(20, 1.6f, 30), dummy.transform.position);
			Assert.Equal(car.transform.rotation, dummy.transform.rotation);
			for (int i = 1; i < 5; i++) Assert.False(dummy.transform.GetChild(i).GetComponent<tyrerotate>().enabled);
			Assert.False(car.activeSelf || carCam.activeSelf || controls.activeSelf || btnChar.activeSelf || Shown(0) || Shown(3));
		}

		VehicleCollisionDetecter Drive()
		{
			dialogs = Dialogs(MainCamera());
			car = Make("car", typeof(AudioSource), typeof(Rigidbody), typeof(RadarSystem), typeof(VehicleCollisionDetecter));
			// The parts start hidden; crashes are expected to show part 1 and then part 2, read
			// through Part.
			for (int i = 0; i < 3; i++) Off(Child(car, "part" + i));
			carPicker.selectedCar = car;
			Ui(true);
			var v = car.GetComponent<VehicleCollisionDetecter>();
			Wire(v);
			// Three lives with three heart objects; each costly crash hides the highest heart that
			// remains.
			v.lifeCount = 3; v.playerLife = hearts = Many(3);
			v.carcamera = carCam; v.cartitlecontrolbutton = Make("title"); v.btn_Car = Make("btn_Car");
			Box("Paused", "Untagged");
			Host.Step();
			return v;
		}

		void Hit(Collider c) { car.SendMessage("OnCollisionEnter", new Collision(c)); }
		bool Part(int i) { return car.transform.GetChild(i).gameObject.activeSelf; }

		void FailsIn10s()
		{
			Host.Run(9.9f);
			Assert.False(dialogs.failed.activeSelf);
			Host.Run(0.2f);
			Assert.True(dialogs.failed.activeSelf && Time.timeScale == 0);
		}

		[Fact]
		public void CrashesCostHeartsUntilTheLevelFails()
		{
			var v = Drive();
			// The chained assignment zeroes both static kill counters.
			playerhealth.Enemycounter = TimeController.enemyCounter = 0;
			Hit(Box("ground", "ground"));
			Collider man = Box("man", "Enemy", default, typeof(charterscript2), typeof(Animation));
			Child(man.gameObject, "body");
			Hit(man);
			Assert.False(man.enabled || man.GetComponent<charterscript2>().enabled || man.transform.GetChild(0).gameObject.activeSelf);
			Assert.True(man.GetComponent<Animation>().IsPlaying("death"));
			Hit(man);
			// Two hits on the man leave both counters at 1, so he counts once, and no vibration is
			// logged.
			Assert.Equal(new[] { 1, 1 }, new[] { playerhealth.Enemycounter, TimeController.enemyCounter });
			Assert.False(Logged("Handheld.Vibrate"));

			Collider traffic = Box("traffic", "car", default, typeof(charterscript2));
			traffic.GetComponent<charterscript2>().tag = 1;
			v.traficCars = new[] { traffic.gameObject };
			Hit(traffic);
			Assert.True(Logged("Handheld.Vibrate"));
			// A traffic crash vibrates, takes the third heart, shows part 1, and stops that car
			// until between 2.9 and 3.1 s.
			Assert.False(hearts[2].activeSelf || traffic.GetComponent<charterscript2>().enabled);
			Assert.True(hearts[1].activeSelf && Part(1));
			Host.Run(2.9f);
			Assert.False(traffic.GetComponent<charterscript2>().enabled);
			Host.Run(0.2f);
			Assert.True(traffic.GetComponent<charterscript2>().enabled);

			Collider wall = Box("wall", "Untagged");
			// Each hit on an untagged wall takes one heart; at zero the car button goes, part 2
			// shows and the level fails within 10 s.
			Hit(wall);
			Assert.True(hearts[0].activeSelf && !hearts[1].activeSelf);
			Hit(wall);
			Assert.False(hearts[0].activeSelf || v.btn_Car.activeSelf);
			Assert.True(Part(2));
			FailsIn10s();
		}

		[Fact]
		public void HittingTheHelicopterFailsTheLevel()
		{
			var v = Drive();
			v.grayMaterial = new Material();
			// These objects are linked to v only by their names, so the names are the ones the
			// script is expected to look up.
			var body = Make("polySurface786").AddComponent<MeshRenderer>();
			var big = Make("polySurface342").AddComponent<heliBigFanRotate>();
			var small = Make("polySurface785").AddComponent<heliSmallFanRotate>();
			Hit(Box("heli", "heli"));
			Assert.Equal(v.grayMaterial, body.material);
			Assert.False(big.enabled || small.enabled || v.btn_Car.activeSelf || car.GetComponent<RadarSystem>().enabled);
			// The first heart remains: a helicopter crash fails the level even with lives left.
			Assert.True(Part(2) && hearts[0].activeSelf);
			FailsIn10s();
		}

		[Fact]
		public void TriggersLeaveCarOpenGarageAndSucceed()
		{
			var v = Drive();
			v.carArrow = Make("arrow"); v.playerHearts = Make("hearts"); Make("carDestination");
			v.player = player = Off(Make("Player"));
			v.playerCube = Make("cube", new Vector3(1, 2, 3));
			v.joyStick = joy = Off(Make("joy"));
			v.carCharacter = Make("driver");
			carCam.SetActive(true);
			// The main camera is disabled so the destination trigger can be seen enabling it
			// again.
			dialogs.Cam.enabled = false;
			car.SendMessage("OnTriggerEnter", Box("carDes", "carDes"));
			Assert.True(player.activeSelf && joy.activeSelf && dialogs.Cam.enabled);
			Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
			Assert.False(v.carArrow.activeSelf || v.playerHearts.activeSelf || v.carCharacter.activeSelf || carCam.activeSelf || Shown(2));

			v.garageShutter = Make("garage", typeof(Animation));
			Collider shutter = Box("shutter", "shutter");
			car.SendMessage("OnTriggerEnter", shutter);
			Assert.False(shutter.gameObject.activeSelf);
			Assert.True(v.garageShutter.GetComponent<Animation>().isPlaying);

			v.carDes = Make("carDesObj");
			// garageDes hides carDes, and success appears between 0.9 and 1.1 s later.
			car.SendMessage("OnTriggerEnter", Box("garage", "garageDes"));
			Assert.False(v.carDes.activeSelf);
			Host.Run(0.9f);
			Assert.False(dialogs.success.activeSelf);
			Host.Run(0.2f);
			Assert.True(dialogs.success.activeSelf);
		}

		[Fact]
		public void FireShrinksBarAndHealthButtonRefills()
		{
			Application.loadedLevel = 7;
			var b = Make("bar").AddComponent<bar>();
			b.bloodscreen = Off(Make("blood"));
			b.btnhealth = Make("btnhealth");
			// With a chunks-tagged fire present, one frame takes 0.5 to 0.498 and shows blood,
			// which then blinks every 0.2 s.
			b.transform.localScale = new Vector3(0.5f, 1, 1);
			GameObject fire = Make("fire");
			fire.tag = "chunks";
			Host.Step();
			Assert.Equal(0.498f, b.transform.localScale.x, 4);
			Assert.True(b.bloodscreen.activeSelf);
			Host.Run(0.2f);
			Assert.False(b.bloodscreen.activeSelf);
			Host.Run(0.2f);
			Assert.True(b.bloodscreen.activeSelf);

			b.SendMessage("healthbtn");
			// healthbtn raises 0.498 to 0.73191 and hides its button.
			Assert.Equal(0.73191f, b.transform.localScale.x, 4);
			Assert.False(b.btnhealth.activeSelf);

			Object.Destroy(fire);
			Host.Run(0.1f);
			Assert.False(b.bloodscreen.activeSelf);

			Make("fire2").tag = "chunks";
			// A near-empty bar with fire present sets barstop and turns the bar off within one
			// frame.
			b.transform.localScale = new Vector3(0.001f, 1, 1);
			Host.Step();
			Assert.True(bar.barstop);
			Assert.False(b.gameObject.activeSelf);
		}

		[Fact]
		public void HelicopterApproachLandsEnemiesAndFadesOut()
		{
			var t = Make("approach", typeof(AudioSource)).AddComponent<HelliTarget>();
			t.target = Make("pad", new Vector3(0, 0, 100)).transform;
			// At speed 5 for 1 s, the approach object moves 5 units toward the pad at z = 100.
			t.speed = 5;
			t.enmeies = Make("enemies").transform;
			t.hellisound = t.GetComponent<AudioSource>();
			t.hellicopter = Make("heli", typeof(HelliFollow)).transform;
			Host.Run(1f);
			Assert.False(t.enmeies.gameObject.activeSelf);
			Assert.Equal(new Vector3(0, 0, 5), t.transform.position);
			// Touching ground activates the enemies and starts HelliFollow; 5 s later the sound
			// has faded to about 0.1.
			t.SendMessage("OnCollisionEnter", new Collision(Box("ground", "ground")));
			Assert.True(t.enmeies.gameObject.activeSelf && t.hellicopter.GetComponent<HelliFollow>().IsFollow);
			Host.Run(5f);
			Assert.InRange(t.hellisound.volume, 0.09f, 0.1f);
		}

		[Fact]
		public void HelicopterLandingStopsRotorAfter3s()
		{
			var f = Make("heli", typeof(Rigidbody)).AddComponent<HelliFollow>();
			f.target = Make("Player", typeof(FPSInputController)).transform;
			f.target.GetComponent<FPSInputController>().enabled = false;
			f.target2 = Make("rotor", typeof(HelliRotor)).transform;
			Host.Step();
			// Landing re-enables the player's input and makes the helicopter kinematic; the rotor
			// stops between 2.9 and 3.1 s.
			f.SendMessage("OnCollisionEnter", new Collision(Box("ground", "ground")));
			Assert.True(f.target.GetComponent<FPSInputController>().enabled && f.GetComponent<Rigidbody>().isKinematic);
			Host.Run(2.9f);
			Assert.True(f.target2.GetComponent<HelliRotor>().enabled);
			Host.Run(0.2f);
			Assert.False(f.target2.GetComponent<HelliRotor>().enabled);
		}

		/// <summary>
		/// A crash-tagged rock is placed on the side that the raycast type checks; each call uses
		/// its own z and effect name so that crashes don't interfere.
		/// </summary>
		static void Crash<T>(float z, Vector3 rock) where T : MonoBehaviour
		{
			GameObject heli = Make("heli", new Vector3(0, 0, z), typeof(T));
			// dynamic covers the three raycast types, which share the heli and Effect fields but
			// are used without a common type.
			dynamic r = heli.GetComponent<T>();
			r.heli = heli;
			r.Effect = Make("fx" + z);
			Box("rock", "crash", heli.transform.position + rock);
			Host.Step();
			Assert.False(heli);
			Assert.Equal(heli.transform.position, GameObject.Find("fx" + z + "(Clone)").transform.position);
		}

		[Fact]
		public void HelicopterCrashesBelowOrBesideAndPadGivesSniperOnce()
		{
			Crash<bottomRaycast>(0, new Vector3(0, -1, 0));
			Crash<leftRaycast>(20, new Vector3(-5, 0, 0));
			Crash<rightRaycast>(40, new Vector3(5, 0, 0));

			var b = Make("heli", new Vector3(0, 0, 60)).AddComponent<bottomRaycast>();
			// On the pad the helicopter is expected to take the direction cube's 30-degree turn.
			GameObject heli = b.heli = b.gameObject; b.directioncube = Make("dir"); b.directioncube.transform.rotation = Quaternion.Euler(0, 30, 0);
			b.sniperUI = Off(Make("sniperUI")); b.sniper = Off(Make("sniper"));
			b.joy1 = Make("joy1"); b.joy2 = Make("joy2"); b.btn_heli = Make("btn_heli");
			TimeController.isSniper = false;
			Box("pad", "heliPad", new Vector3(0, -1, 60));
			Host.Run(0.1f);
			Assert.True(TimeController.isSniper && b.sniperUI.activeSelf && b.sniper.activeSelf);
			Assert.False(b.joy1.activeSelf || b.joy2.activeSelf || b.btn_heli.activeSelf);
			Assert.Equal(b.directioncube.transform.rotation, heli.transform.rotation);
			// The log line appears only once over 0.1 s, so the pad is handled a single time.
			Assert.Single(Host.log.FindAll(l => l == "it is heliPad......"));
		}

		[Fact]
		public void RotatingPartsTurnAtTheirRates()
		{
			GameObject[] g = { Make("a", typeof(HelliRotor)), Make("b", typeof(slowrotate2)), Make("c", typeof(heliBigFanRotate)),
				Make("d", typeof(heliSmallFanRotate)), Make("e", typeof(tyrerotate)), Make("f", typeof(cuberotatecamera)) };
			g[0].GetComponent<HelliRotor>().rotationsPerMinute = 10;
			g[1].GetComponent<slowrotate2>().rotateSpeed = 40;
			cuberotatecamera.tyreR = true;
			Host.Run(0.5f, 0.25f);
			// A rotor at 10 rpm turns 60 degrees per second, so it reaches 30 after 0.5 s;
			// slowrotate2 at 40 reaches 20.
			Vector3[] e = { new Vector3(0, 30, 0), new Vector3(0, 20, 0), new Vector3(0, 50, 0), new Vector3(60, 0, 0), new Vector3(18, 0, 0), new Vector3(0, 1.6f, 0) };
			for (int i = 0; i < 6; i++) Assert.True((g[i].transform.eulerAngles - e[i]).magnitude < 1e-3f, g[i].name);
			// cuberotatecamera clears the static tyreR flag after turning.
			Assert.False(cuberotatecamera.tyreR);
		}
	}
}
