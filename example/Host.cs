// The engine's host part, which Unity itself plays: it registers the five scenes in the build order
// that GameManager's LOAD_ constants name, builds each in code as its scene file would hold it (only
// the objects and inspector values the scripts need, blank placeholders for art), loads scene 0 and
// runs frames of 1/30 s of real time (game time runs at Time.timeScale), fed typed commands.
using System;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
	public const float FRAME_TIME = 1f / 30;
	// The rider's clips as its assets hold them: LOOP and the clips that loop with no event, then each
	// RiderAnimations method with the clips whose event at their end calls it. Any other clip plays
	// once with no event.
	private const string LOOP = "";
	private static readonly string[][] RIDER_CLIPS = {
		new string[] { LOOP, "idle_c", "idle_stick_on_shoulders_c", "turbo_cicle_c", "attack_left_hold_loop_c", "attack_right_hold_loop_c" },
		new string[] { "CheckHitLeftEnds", "attack_left_c" },
		new string[] { "CheckHitRightEnds", "attack_right_custom_c" },
		new string[] { "AttackHoldLeftLoop", "attack_left_hold_init_c", "attack_left_hold_hit_c" },
		new string[] { "AttackHoldRightLoop", "attack_right_hold_init_c", "attack_right_hold_hit_c" },
		new string[] { "DieDown", "fall_projection_c" },
		new string[] { "UpdateIdle", "attack_left_return_c", "attack_right_return_c", "rush_left_c", "rush_right_c", "turn_left_c", "turn_right_c",
			"turbo_turn_left_c", "turbo_turn_right_c", "turbo_init_c", "turbo_finish_c", "receive_pump_c", "idle_rolling_stick_c", "idle_ok_c" }
	};

	public Host ()
	{
		Engine.Reset();
		Screen.width = 800;
		Screen.height = 480;
		Engine.levels = new Action[] { Opening, MainMenu, Tutorial, Simulator, Ending };
		Engine.LoadLevel(GameManager.LOAD_OPENING);
	}

	/// <summary>
	/// Plays one command and tells what happened: tap X Y, down X Y, up (the pointer at a GUI point,
	/// y down from the top), key NAME, tilt X, wait SECONDS, touch A B (the colliders of the objects
	/// named A and B meet).
	/// </summary>
	public string Run (string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = words.Length > 1 ? Number(words[1]) : 0, y = words.Length > 2 ? Number(words[2]) : 0;
		KeyCode key;
		switch (words.Length == 0 ? string.Empty : words[0])
		{
		case "tap":
			Press(x, y);
			Release();
			break;
		case "down":
			Press(x, y);
			break;
		case "up":
			Release();
			break;
		case "key":
			if (words.Length < 2 || !Enum.TryParse(words[1], out key))
			{
				goto default;
			}
			Input.keysDown.Add(key);
			Frame();
			Input.keysDown.Clear();
			Input.keysUp.Add(key);
			Frame();
			Input.keysUp.Clear();
			break;
		case "tilt":
			Input.acceleration = new Vector3(x, 0, 0);
			Frame();
			break;
		case "wait":
			for (int i = 0; i < System.Math.Round(x / FRAME_TIME) && !Engine.quit; i++)
			{
				Frame();
			}
			break;
		case "touch":
			string nameA = words.Length > 1 ? words[1] : string.Empty, nameB = words.Length > 2 ? words[2] : string.Empty;
			Collider a = Collider(nameA), b = Collider(nameB);
			if (!a || !b)
			{
				Engine.log.Add("unknown object: " + (a ? nameB : nameA));
				break;
			}
			a.gameObject.SendMessage("OnTriggerEnter", b);
			b.gameObject.SendMessage("OnTriggerEnter", a);
			Frame();
			break;
		default:
			Engine.log.Add("unknown command: " + command);
			break;
		}
		return Report();
	}

	/// <summary>
	/// What happened since the last report, then the last frame's screen: the GUITexts shown, the
	/// GUITextures seen (y down from the top), the tutorial pictures shown with their x, then what
	/// OnGUI drew.
	/// </summary>
	public string Report ()
	{
		StringBuilder report = new StringBuilder();
		foreach (string line in Engine.log)
		{
			report.AppendLine(line);
		}
		Engine.log.Clear();
		foreach (GameObject o in Engine.objects)
		{
			GUIText text = o.GetComponent<GUIText>();
			if (text && text.enabled && text.text.Length > 0 && o.activeInHierarchy)
			{
				report.AppendLine("text \"" + text.text + "\"");
			}
		}
		foreach (GameObject o in Engine.objects)
		{
			GUITexture texture = o.GetComponent<GUITexture>();
			if (texture && texture.enabled && texture.color.a > 0 && o.activeInHierarchy)
			{
				Rect inset = texture.pixelInset;
				report.AppendLine("texture \"" + texture.texture.name + "\" " + new Rect(inset.x, Screen.height - inset.y - inset.height, inset.width, inset.height));
			}
		}
		foreach (GameObject o in Engine.objects)
		{
			TutorialPics picture = o.GetComponent<TutorialPics>();
			if (picture && picture.enabled)
			{
				report.AppendLine(FormattableString.Invariant($"picture \"{o.name}\" x {o.transform.position.x}"));
			}
		}
		foreach (string line in Engine.screen)
		{
			report.AppendLine(line);
		}
		return report.ToString();
	}

	private static float Number (string word)
	{
		float number;
		return float.TryParse(word, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0;
	}

	// The collider of the active object of that name.
	private static Collider Collider (string name)
	{
		GameObject o = GameObject.Find(name);
		return o ? o.GetComponent<Collider>() : null;
	}

	private static void Frame ()
	{
		if (!Engine.quit)
		{
			Engine.Frame(FRAME_TIME);
		}
	}

	// A press, or a drag of the held pointer.
	private static void Press (float x, float y)
	{
		Input.buttonDown = !Input.buttonHeld;
		Input.buttonHeld = true;
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Frame();
		Input.buttonDown = false;
	}

	// The release, and a frame that shows what it did.
	private static void Release ()
	{
		Input.buttonHeld = false;
		Input.buttonUp = true;
		Frame();
		Input.buttonUp = false;
		Frame();
	}

	// --- The scenes. Each ends with Blanks, which gives what the scene leaves unassigned a blank.

	private static void Opening ()
	{
		Common();
		Opening opening = Add<Opening>("Opening");
		opening.fade = Fade();
		opening.openingLogo = Picture("openingLogo", new Rect(200, 140, 400, 200));
		Add<CustomPlayGameServices>("PlayGameServices");
		Blanks();
	}

	private static void MainMenu ()
	{
		Common();
		MainMenu menu = Add<MainMenu>("MainMenu");
		menu.fade = Fade();
		menu.cover = Picture("cover", new Rect());
		Add<AdmobLauncher>("Banner").adType = AdmobLauncher.AdType.BANNER;
		Blanks();
	}

	private static void Tutorial ()
	{
		Common();
		Tutorial tutorial = Add<Tutorial>("Tutorial");
		tutorial.fade = Fade();
		tutorial.pics = new TutorialPics[5];
		for (int i = 0; i < tutorial.pics.Length; i++)
		{
			tutorial.pics[i] = Add<TutorialPics>("Pic" + i);
			tutorial.pics[i].transform.position = new Vector3(400, 0, 0);
		}
		Add<QuitApp>("QuitApp");
		Blanks();
	}

	private static void Simulator ()
	{
		Common();
		global::Simulator simulator = Add<global::Simulator>("Simulator");
		simulator.fade = Fade();
		simulator.buttonAttackLeft = Picture("buttonAttackLeft", new Rect(0, 0, 100, 100));
		simulator.buttonRushLeft = Picture("buttonRushLeft", new Rect(100, 0, 100, 100));
		simulator.buttonRushRight = Picture("buttonRushRight", new Rect(600, 0, 100, 100));
		simulator.buttonAttackRight = Picture("buttonAttackRight", new Rect(700, 0, 100, 100));
		simulator.iconTextures = new Texture[6];
		for (int i = 0; i < simulator.iconTextures.Length; i++)
		{
			simulator.iconTextures[i] = new Texture2D(32, 32) { name = "icon" + i };
		}

		Rider rider = Add<Rider>("Rider", new Vector3(0, 100, 0));
		rider.gameObject.tag = "Rider";
		Animation clips = rider.gameObject.AddComponent<Animation>();
		foreach (string[] row in RIDER_CLIPS)
		{
			for (int i = 1; i < row.Length; i++)
			{
				if (row[0] == LOOP)
				{
					clips[row[i]].wrapMode = WrapMode.Loop;
				}
				else
				{
					clips[row[i]].clip.AddEvent(new AnimationEvent { functionName = row[0], time = AnimationState.LENGTH });
				}
			}
		}
		rider.gameObject.AddComponent<Collider>();
		RiderAnimations riderAnimations = rider.gameObject.AddComponent<RiderAnimations>();
		riderAnimations.rider = rider;
		riderAnimations.riderFX = rider.gameObject.AddComponent<RiderFX>();
		Add<Collider>("Stick", new Vector3(0, 110, 5), rider.transform).gameObject.tag = "Stick";
		simulator.rider = rider;

		// The world turns under the rider and holds enough for any one mission, aside of the rider's
		// way: only the first zombie is a tilt away from it.
		Transform world = Add<WorldRotation>("World").transform;
		for (int i = 1; i <= 5; i++)
		{
			Zombie zombie = Add<Zombie>("Zombie" + i, new Vector3(100 * i, 100, 200), world);
			zombie.gameObject.AddComponent<Collider>();
			zombie.zombie = Add<Animation>("ZombieModel", zombie.transform.position, zombie.transform).gameObject;
		}
		for (int i = 1; i <= 10; i++)
		{
			Add<Coin>("Coin" + i, new Vector3(-30 * i, 100, 150), world).gameObject.AddComponent<Collider>();
		}
		for (int i = 1; i <= 8; i++)
		{
			Add<Collider>("Pumpkin" + i, new Vector3(-30 * i, 100, 350), world).gameObject.tag = "Pumpkin";
		}
		for (int i = 1; i <= 2; i++)
		{
			Add<Soul>("Soul" + i, new Vector3(-30 * i, 100, 250), world).gameObject.AddComponent<Collider>();
		}
		string[] weapons = { "Bat", "Sword" };
		for (int i = 0; i < weapons.Length; i++)
		{
			Weapon weapon = Add<Weapon>(weapons[i], new Vector3(-30 * (i + 1), 100, 300), world);
			weapon.weaponType = global::Simulator.BAT + i;
			weapon.gameObject.AddComponent<Collider>();
		}
		Add<Crater>("Crater", new Vector3(0, 100, -200), world);
		Add<FixRotationToWorld>("Tree", new Vector3(40, -60, 80), world);

		Add<SkyRotation>("Sky");
		Add<SkyEventsRotation>("SkyEvents");
		Add<CustomCamera>("Camera", new Vector3(0, 130, -60)).target = rider.transform;
		Add<ObjectsLauncher>("Launcher").objects = new GameObject[] { new GameObject("Spark") };
		Material rock = new Material { name = "rock" };
		Transform combined = Add<CombineChildren>("Rocks").transform;
		for (int i = 0; i < 2; i++)
		{
			MeshFilter filter = Add<MeshFilter>("Rock" + i, new Vector3(i * 10, 0, 0), combined);
			filter.mesh = new Mesh { vertices = new Vector3[] { Vector3.zero, Vector3.right, Vector3.up } };
			filter.mesh.SetTriangles(new int[] { 0, 1, 2 }, 0);
			filter.gameObject.AddComponent<MeshRenderer>().material = rock;
		}
		Add<AdmobLauncher>("Interstitial2").adType = AdmobLauncher.AdType.INTERSTITIAL2;
		Blanks();
	}

	private static void Ending ()
	{
		Common();
		Add<Ending>("Ending").fade = Fade();
		Add<ValueInStore>("ValueInStore");
		Add<RiderAnimationsEnding>("RiderEnding").gameObject.AddComponent<Animation>();
		Add<ZombieEnding>("ZombieEnding").gameObject.AddComponent<Animation>();
		Add<EndingCamera>("Camera");
		Add<ApplyRotation>("Moon").speedRotationY = 10;
		Add<SelfTranslation>("Cloud").speedX = 5;
		Add<AdmobLauncher>("Interstitial").adType = AdmobLauncher.AdType.INTERSTITIAL;
		Blanks();
	}

	// Every scene's font and sound managers: a blank font in each set, a blank clip per sound id.
	private static void Common ()
	{
		FontManager fonts = Add<FontManager>("FontManager");
		fonts.fontsSmall = new Font[] { new Font { name = "small" } };
		fonts.fontsMed = new Font[] { new Font { name = "medium" } };
		fonts.fontsBig = new Font[] { new Font { name = "big" } };
		fonts.defFontsSmall = new Font[] { new Font { name = "small def" } };
		fonts.defFontsMed = new Font[] { new Font { name = "medium def" } };
		fonts.defFontsBig = new Font[] { new Font { name = "big def" } };
		SoundManager sounds = Add<SoundManager>("SoundManager");
		sounds.clips = new AudioClip[17];
		foreach (FieldInfo field in typeof(SoundManager).GetFields())
		{
			if (field.FieldType == typeof(int) && !field.IsLiteral && sounds.clips[(int)field.GetValue(null)] == null)
			{
				sounds.clips[(int)field.GetValue(null)] = new AudioClip { name = field.Name };
			}
		}
	}

	private static T Add<T> (string name, Vector3 position = default, Transform parent = null) where T : Component
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = position;
		return o.AddComponent<T>();
	}

	private static GUITextureCustomized Picture (string name, Rect inset)
	{
		GUITexture texture = Add<GUITexture>(name);
		texture.texture = new Texture2D(64, 64) { name = name };
		texture.pixelInset = inset;
		GUITextureCustomized picture = texture.gameObject.AddComponent<GUITextureCustomized>();
		picture.autoScale = false;
		return picture;
	}

	private static GUITextureCustomized Fade ()
	{
		GUITextureCustomized fade = Picture("fade", new Rect(0, 0, Screen.width, Screen.height));
		fade.allowUpdateAlpha = true;
		return fade;
	}

	/// <summary>
	/// Gives each unassigned object, component, material and texture field of the scene's
	/// behaviours a blank one named after the field.
	/// </summary>
	private static void Blanks ()
	{
		foreach (GameObject o in Engine.objects.ToArray())
		{
			foreach (MonoBehaviour behaviour in o.GetComponents<MonoBehaviour>())
			{
				foreach (FieldInfo field in behaviour.GetType().GetFields())
				{
					Type type = field.FieldType;
					if ((object)field.GetValue(behaviour) != null || typeof(MonoBehaviour).IsAssignableFrom(type))
					{
						continue;
					}
					if (type == typeof(GameObject))
					{
						field.SetValue(behaviour, new GameObject(field.Name));
					}
					else if (typeof(Component).IsAssignableFrom(type))
					{
						field.SetValue(behaviour, new GameObject(field.Name).AddComponent(type));
					}
					else if (type == typeof(Material))
					{
						field.SetValue(behaviour, new Material { name = field.Name });
					}
					else if (type == typeof(Texture))
					{
						field.SetValue(behaviour, new Texture2D(64, 64) { name = field.Name });
					}
				}
			}
		}
	}
}
