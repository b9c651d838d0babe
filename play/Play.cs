// The start: builds the game's two levels on the stand-in engine, as Unity's scenes would hold them, and drives
// them with the frames, keys, touches, clicks and collisions read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Play
{
	/// <summary>
	/// Templates that the level builders register by name for the "spawn" and "hit" commands; each
	/// builder clears it first, so only the current level's names resolve.
	/// </summary>
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	/// <summary>
	/// Reads commands until input ends or the game calls Application.Quit; a failing line prints
	/// "error: " with its message and the next line still runs.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Start()
	{
		Engine.levels[0] = Menu;
		Engine.levels[1] = Game;
		Application.LoadLevel(0);
	}

	public static void Run(string line)
	{
		// Words are split on spaces and tabs; blank lines and lines starting with '#' do nothing.
		string[] word = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0 || word[0].StartsWith("#"))
		{
			return;
		}
		switch (word[0])
		{
			case "load":
				Application.LoadLevel(int.Parse(word[1]));
				break;
			case "wait":
				Frames(Number(word[1]));
				break;
			case "hold":
				// Key names must match the stub's KeyCode members exactly. The key stays held for
				// the given seconds of frames and is released afterwards, so "hold LeftArrow 1"
				// holds it through 50 frames.
				KeyCode key = Enum.Parse<KeyCode>(word[1]);
				Input.keysHeld.Add(key);
				Frames(Number(word[2]));
				Input.keysHeld.Remove(key);
				break;
			case "touch":
				// A touch lasts exactly one frame, in phase Began, and is then cleared.
				Input.touches.Add(new Touch { position = new Vector2(Number(word[1]), Number(word[2])), phase = TouchPhase.Began });
				Engine.Frame();
				Input.touches.Clear();
				break;
			case "click":
				// The button must be active when found. OnMouseDown runs in one frame and
				// OnMouseUp in the next, each after that frame's Starts and before its Updates.
				GameObject button = Find(word[1]);
				Engine.Frame(() => button.SendMessage("OnMouseDown"));
				Engine.Frame(() => button.SendMessage("OnMouseUp"));
				break;
			case "spawn":
				// Runs no frame; the clone only acts from the next frame on. z is -0.02, the depth
				// CreateAlert also uses.
				Object.Instantiate(Prefab(word[1]), new Vector3(Number(word[2]), Number(word[3]), -0.02f), Quaternion.identity);
				break;
			case "hit":
				GameObject target = Find(word[1]);
				// The count defaults to 1. The loop stops early once the target has been
				// destroyed, because a destroyed object compares equal to null after its frame
				// ends.
				for (int i = word.Length > 3 ? int.Parse(word[3]) : 1; i > 0 && target != null; i--)
				{
					// An active object of that name is used if there is one; otherwise a clone of
					// the prefab is made at the target. A clone keeps the prefab's name, so later
					// rounds find and reuse it.
					GameObject other = GameObject.Find(word[2]) ?? (GameObject)Object.Instantiate(Prefab(word[2]), target.transform.position, Quaternion.identity);
					Engine.Frame(() => target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>()));
				}
				break;
			case "call":
				string[] name = word[1].Split('.');
				// "Type.Method" names a public static method of a type in the game scripts'
				// assembly; only the first and last dotted parts are used.
				MethodInfo method = typeof(PlayerController).Assembly.GetType(name[0])?.GetMethod(name.Last(), BindingFlags.Public | BindingFlags.Static) ?? throw Unanswered(word[1]);
				// DoNotWrapExceptions lets the method's own exception reach Main with its own
				// message instead of a TargetInvocationException.
				Engine.Frame(() => method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, null, null));
				break;
			case "screen":
				// The new size affects every later screen-to-world conversion by the camera.
				Screen.width = int.Parse(word[1]);
				Screen.height = int.Parse(word[2]);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line.Trim());
				break;
		}
	}

	static float Number(string text)
	{
		// Invariant culture makes "0.5" parse the same whatever the machine's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Frames(float seconds)
	{
		// Seconds are rounded to whole 0.02 s frames, so "wait 1" runs 50 frames; zero or negative
		// seconds run none.
		for (int i = (int)Math.Round(seconds / Engine.frameTime); i > 0; i--)
		{
			Engine.Frame();
		}
	}

	static ArgumentException Unanswered(string name)
	{
		return new ArgumentException("nothing answers to " + name);
	}

	static GameObject Find(string name)
	{
		// Only active objects can be found, so children of a hidden parent do not answer.
		return GameObject.Find(name) ?? throw Unanswered(name);
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab;
		return prefabs.TryGetValue(name, out prefab) ? prefab : throw Unanswered(name);
	}

	static void Show()
	{
		// Objects with the same name, tag, position, scale and visibility are printed as one line
		// followed by " xN".
		foreach (IGrouping<string, GameObject> same in Engine.Live().GroupBy(g => string.Format("{0} [{1}] at {2} scale {3} {4}", g.name, g.tag,
			g.transform.position, g.transform.localScale, g.activeInHierarchy ? "shown" : "hidden")))
		{
			Console.WriteLine("  " + same.Key + (same.Count() > 1 ? " x" + same.Count() : ""));
		}
		foreach (GUIText text in Engine.Live().Select(g => g.GetComponent<GUIText>()).Where(t => t != null))
		{
			Console.WriteLine("  text {0}: \"{1}\" size {2}", text.gameObject.name, text.text.Replace("\n", "\\n"), text.fontSize);
		}
		// The save file is read straight from disk, so this shows what has actually been written.
		foreach (string saved in File.Exists(PlayerPrefs.path) ? File.ReadAllLines(PlayerPrefs.path) : new string[0])
		{
			Console.WriteLine("  saved " + saved);
		}
	}

	static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, 0f);
		// Parenting only links the transforms: the child's position is not made relative to the
		// parent.
		gameObject.transform.parent = parent == null ? null : parent.transform;
		return gameObject;
	}

	static GameObject Prefab(string name, string tag)
	{
		// The template is created outside the scene, and a later template with the same name
		// replaces the earlier one in the table.
		GameObject prefab = Engine.Prefab(name);
		prefab.tag = tag;
		prefabs[name] = prefab;
		return prefab;
	}

	static GUIText Text(string name)
	{
		return Make(name).AddComponent<GUIText>();
	}

	// Each clip is named after its field; the sources are added in the order the script reads them.
	static T Sound<T>(string name, int sources) where T : MonoBehaviour, new()
	{
		GameObject gameObject = Make(name);
		for (int i = 0; i < sources; i++)
		{
			gameObject.AddComponent<AudioSource>();
		}
		T script = gameObject.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
		{
			field.SetValue(script, new AudioClip(field.Name));
		}
		return script;
	}

	static GameObject Explosion(string name, string tag)
	{
		GameObject explosion = Prefab(name, tag);
		explosion.AddComponent<SmallExplosionScript>();
		return explosion;
	}

	static GameObject[] Enemies(string name, int count, params string[] tags)
	{
		// Templates are named name0 to name(count-1), and their tags cycle through the list: with
		// 18 and four tags, randomEnemy4 gets SmallEnemy again.
		return Enumerable.Range(0, count).Select(i => Prefab(name + i, tags[i % tags.Length])).ToArray();
	}

	/// <summary>
	/// Builds level 0. Objects are created in the order their scripts get Start in the first frame.
	/// </summary>
	static void Menu()
	{
		prefabs.Clear();
		Sound<SoundManagerSceneOne>("SoundManagerSceneOne", 3);
		GameObject buttons = Make("mainMenuButtons");
		GameObject popup = Make("popupQuit");
		foreach (string name in new[] { "play", "sound", "quit" })
		{
			MainMenuButtonsScript button = Make(name, 0f, 0f, buttons).AddComponent<MainMenuButtonsScript>();
			button.popupQuit = popup;
			button.mainMenuButtons = buttons;
		}
		// These "fire1" and "fire2" objects are the popup's highlights; level 1 later registers an
		// unrelated "fire1" template.
		GameObject highlightNo = Make("fire1", 0f, 0f, popup);
		GameObject highlightYes = Make("fire2", 0f, 0f, popup);
		foreach (string name in new[] { "yes", "no" })
		{
			QuitApplication button = Make(name, 0f, 0f, popup).AddComponent<QuitApplication>();
			button.abcd_ = buttons;
			button.fire1 = highlightNo;
			button.fire2 = highlightYes;
		}
		// Deactivated only after its children exist, so the whole popup, including "yes" and "no",
		// is neither findable nor updated until "quit" shows it.
		popup.SetActive(false);
		ScoreBoard board = Make("ScoreBoard").AddComponent<ScoreBoard>();
		board.totalCoins = Text("totalCoins");
		board.totalDistance = Text("totalDistance");
		board.totalHighScore = Text("totalHighScore");
		ShowTotalCoins coins = Make("ShowTotalCoins").AddComponent<ShowTotalCoins>();
		foreach (string place in new[] { "thousand", "hundred", "ten", "unit" })
		{
			for (int digit = 0; digit < 10; digit++)
			{
				// The ShowTotalCoins fields are filled by name, so thousand0 through unit9 make 40
				// objects; a missing field makes GetField return null and the call throw.
				typeof(ShowTotalCoins).GetField(place + digit).SetValue(coins, Make(place + digit));
			}
		}
	}

	/// <summary>
	/// Builds level 1.
	/// </summary>
	static void Game()
	{
		prefabs.Clear();
		// The MainCamera tag is what lets Camera.main find this camera.
		Make("Main Camera", 0f, 4.5f).AddComponent<Camera>().gameObject.tag = "MainCamera";
		Make("GameOverPopUp").tag = "GameOverPopUp";
		GameObject winning = Make("WinningScreen");
		WinningScreenscript winningScreen = winning.AddComponent<WinningScreenscript>();
		winningScreen.finalCoin_GUIText = Text("finalCoin_GUIText");
		winningScreen.finalScore_GUIText = Text("finalScore_GUIText");
		winningScreen.finalDistance_GUIText = Text("finalDistance_GUIText");
		Sound<SoundManager>("SoundManager", 11);

		GameObject player = Make("EnginePlayer");
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.distanceGUIText = Text("distanceGUIText");
		controller.planDestory = Prefab("planDestory", "Untagged");
		// Components added to a template are copied onto each clone made from it.
		controller.planDestory.AddComponent<PlayerDestory>();
		controller.disableWinningScreen = winning;
		GameObject ring = Prefab("megnetRing", "Untagged");
		ring.AddComponent<DestoryMagnet>();
		player.AddComponent<CreateMagnet>().megnetRing = ring;

		ScoreCalculation score = Make("ScoreCalculation").AddComponent<ScoreCalculation>();
		score.scoreText = Text("scoreText");
		score.highScoreText = Text("highScoreText");

		CreateEnemy enemies = Make("CreateEnemy", 0.5f, 10.5f).AddComponent<CreateEnemy>();
		enemies.smallEnemy = Enemies("smallEnemy", 9, "SmallEnemy");
		enemies.biggerEnemy = Enemies("biggerEnemy", 9, "BigEnemy");
		enemies.twoBiggerEnemy = Enemies("twoBiggerEnemy", 5, "BigEnemy1");
		enemies.threeBiggerEnemy = Enemies("threeBiggerEnemy", 5, "BiggestEnemy");
		enemies.fourBiggerEnemy = Enemies("fourBiggerEnemy", 5, "BiggestEnemy");
		enemies.bigEnemy1 = Enemies("bigEnemy1_", 17, "BigEnemy1");
		Make("CreateRandomEnemy", 0f, 10.5f).AddComponent<CreateRandomEnemy>().enmeies = Enemies("randomEnemy", 18, "SmallEnemy", "BigEnemy", "BigEnemy1", "BiggestEnemy");

		GameObject boss = Prefab("mainEnemy", "MainEnemy");
		DestoryMainEnemy bossScript = boss.AddComponent<DestoryMainEnemy>();
		bossScript.mainEnemyFire = Prefab("mainEnemyFire", "Untagged");
		bossScript.bigExplosionMainEnemy = Explosion("bigExplosionMainEnemy", "bigExplosionTag");
		bossScript.smallExplosionMainEnemy = Explosion("smallExplosionMainEnemy", "smallExplosionTag");
		CreateMainEnemy bossMaker = Make("CreateMainEnemy", 0f, 11f).AddComponent<CreateMainEnemy>();
		bossMaker.mainEnemy = boss;
		bossMaker.mainEnemyAlert = Prefab("mainEnemyAlert", "Untagged");
		Make("CreateAlert").AddComponent<CreateAlert>().fireBallAlert = Prefab("fireBallAlert", "Untagged");
		Make("CreateEnemyFireBall", 0f, 10.5f).AddComponent<CreateEnemyFireBall>().fireBallObject = Prefab("fireBall", "Untagged");

		Text("EnemyPatchCountGUIText");
		Make("patchButton", -2f, -0.5f).AddComponent<CreateEnemyPatch>().enemyPatch = new[] { Prefab("enemyPatch", "Untagged") };
		Text("EnemyBombCountGUIText");
		GameObject rocket = Prefab("rocket", "Rocket");
		rocket.AddComponent<DestoryRocketBlast>().rocketBlastExplosion = Explosion("rocketBlastExplosion", "bigExplosionTag");
		Make("rocketButton", 2f, -0.5f).AddComponent<CreateRocketBlast>().intiateRocketBlast = new[] { rocket };

		// Power-up templates are named after their tags, so "spawn BulletPowerUp 0 5" makes one.
		foreach (string tag in new[] { "BulletPowerUp", "EnemyPatchPowerUp", "EnemyPatchCountPowerUp", "FirePowerUp", "magnetPowerUp" })
		{
			Prefab(tag, tag).AddComponent<PowerUp>();
		}
		Prefab("fire1", "Untagged");
	}
}
