// Stand-in for the Unity player and the scene: builds in code the objects that the game's scene,
// prefabs and assets hold. There is no art: objects carry only what the scripts read.
using System.Collections.Generic;
using Cellar;
using Homebrew;
using TMPro;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public class CellarScene
	{
		/// <summary>
		/// The scene's root, built inactive; switching it on wakes the starter first.
		/// </summary>
		public readonly GameObject root = new GameObject("[SCENE]");

		public readonly FactoryStairscase stairs = ScriptableObject.CreateInstance<FactoryStairscase>();
		public readonly FactorySounds sounds = ScriptableObject.CreateInstance<FactorySounds>();
		public readonly DataGameSession session = ScriptableObject.CreateInstance<DataGameSession>();
		public readonly DataGameSettings settings = ScriptableObject.CreateInstance<DataGameSettings>();
		public readonly CommandsConsoleDefault console = ScriptableObject.CreateInstance<CommandsConsoleDefault>();

		public ActorHero hero;
		public TapGesture button;
		public DialogGDPR dialogGDPR;
		public DialogRateUs dialogRateUs;

		public CellarScene()
		{
			root.SetActive(false);
			BuildAssets();

			var starter = Make("starter", root).AddComponent<StarterCellar>();
			starter.assets = new List<Object> { stairs, sounds, session, settings, console };

			Make("Dynamic", root);
			Make("camera_main", root);
			BuildHero();

			GameObject uiWorld = Make("[UI_WORLD]", root);
			GameObject score = Make("score", uiWorld, new Vector3(0f, 6f, 0f));
			Label<TextMeshPro>(score, "score_label");
			score.AddComponent<ViewScore>();

			GameObject buttonObject = Make("button", uiWorld, new Vector3(0f, 3f, 0f));
			Label<TextMeshPro>(buttonObject, "button_label");
			button = buttonObject.AddComponent<TapGesture>();
			buttonObject.AddComponent<AudioSource>();
			buttonObject.AddComponent<ViewButtonRestart>();

			GameObject gameOver = Make("game_over", uiWorld, new Vector3(0f, 4.5f, 0f));
			Label<TextMeshPro>(gameOver, "game_over_label").text = "GAME OVER";
			gameOver.AddComponent<ViewGameOver>().hidePosition = new Vector3(0f, 4.5f, 30f);

			GameObject ui = Make("[UI]", root);
			Make("touch", ui).AddComponent<ViewTouchInput>();
			Clear(Make("tutorial", ui)).gameObject.AddComponent<ViewTutorial>();

			GameObject highScore = Make("high_score", ui, new Vector3(0f, 2f, 0f));
			var viewHighScore = highScore.AddComponent<ViewHighScore>();
			viewHighScore.score1 = Label<TextMeshProUGUI>(highScore, "best_score_label");
			viewHighScore.score2 = Label<TextMeshProUGUI>(highScore, "best_score_shadow");
			viewHighScore.hidePos = new Vector3(0f, 40f, 0f);

			Clear(Make("dialog_background", ui));
			dialogGDPR = Make("dialog_gdpr", ui).AddComponent<DialogGDPR>();
			Label<TextMeshProUGUI>(dialogGDPR.gameObject, "dialog_gdpr_label").text = "May ads use your data? (gdpr yes / gdpr no)";
			dialogRateUs = Make("dialog_rate_us", ui).AddComponent<DialogRateUs>();
			Label<TextMeshProUGUI>(dialogRateUs.gameObject, "dialog_rate_us_label").text = "Rate us! (rate 0-4 / rate never / rate later)";
		}

		void BuildHero()
		{
			GameObject heroObject = Make("hero", root);
			GameObject view = Make("view", heroObject);

			var body = view.AddComponent<BoxCollider>();
			body.isTrigger = true;
			body.center = new Vector3(0f, 0.5f, 0f);
			body.size = new Vector3(0.5f, 1f, 0.5f);
			view.AddComponent<Rigidbody>();
			view.AddComponent<ComponentAttackEnter>();

			hero = heroObject.AddComponent<ActorHero>();
			hero.moveSpeed = new DataMoveSpeed { speed = 5f };
			hero.heroState = new DataHeroState { state = HeroState.DEATH };
			hero.jump = new DataJump { duration = 0.6f, jumpPower = 1.5f };
		}

		void BuildAssets()
		{
			stairs.staircase = Stair("staircase", GrowType.STAIR, StairType.STAIR);
			stairs.staircaseHole = Stair("staircase_hole", GrowType.STAIR, StairType.STAIR_HOLE);
			stairs.stairFlat = Stair("stair_flat", GrowType.FLAT, StairType.FLAT);
			stairs.stairFlatHole = Stair("stair_flat_hole", GrowType.FLAT, StairType.FLAT_HOLE);
			stairs.stairFaltShoot = Stair("stair_flat_shoot", GrowType.FLAT, StairType.FLAT_SHOOT);
			stairs.stairFlatLaser = Stair("stair_flat_laser", GrowType.FLAT, StairType.FLAT_LASER);

			// The bullet flies up the slope of the ramp towards the coming hero, at its body height;
			// the laser stands across its stair at that height.
			stairs.bulletPrefab = Bullet("bullet", new Vector3(0.2f, 0.2f, 0.2f), 4f);
			stairs.bulletPrefab.AddComponent<Rigidbody>();
			stairs.laserPrefab = Bullet("laser", new Vector3(3f, 0.2f, 0.1f), 5f);

			GameObject dusty = Prefab("dusty");
			dusty.AddComponent<ParticleSystem>();
			dusty.AddComponent<ActorDusty>().lifeTime = new DataLifeTime { lifeTime = 0.5f };
			stairs.dustyPrefab = dusty;

			stairs.neutralPatterns = new List<ViewBlockPattern>
			{
				Pattern(StairType.STAIR, StairType.STAIR, StairType.STAIR),
				Pattern(StairType.FLAT, StairType.FLAT, StairType.FLAT)
			};
			stairs.easyPatterns = new List<ViewBlockPattern>
			{
				Pattern(StairType.STAIR, StairType.STAIR_HOLE, StairType.STAIR, StairType.STAIR),
				Pattern(StairType.FLAT, StairType.FLAT, StairType.FLAT_SHOOT, StairType.FLAT),
				Pattern(StairType.FLAT, StairType.FLAT_LASER, StairType.FLAT, StairType.STAIR)
			};
			stairs.hardPatterns = new List<ViewBlockPattern>
			{
				Pattern(StairType.FLAT, StairType.FLAT_HOLE, StairType.FLAT, StairType.FLAT_SHOOT, StairType.FLAT),
				Pattern(StairType.STAIR, StairType.STAIR_HOLE, StairType.FLAT, StairType.FLAT_LASER, StairType.FLAT)
			};

			GameObject sound = Prefab("sound");
			sound.AddComponent<AudioSource>();
			sound.AddComponent<EntitySound>();
			sounds.soundPrefab = sound;
			// Unity's AudioClip has no public constructor, and clips come from assets or
			// AudioClip.Create; here each is built directly with only a name set.
			sounds.uiClick = new AudioClip { name = "uiClick" };
			sounds.gameStart = new AudioClip { name = "gameStart" };
			sounds.gameOver = new AudioClip { name = "gameOver" };
			sounds.jump = new AudioClip { name = "jump" };
			sounds.hit = new AudioClip { name = "hit" };
		}

		/// <summary>
		/// A block 2.5 long of five cubes 40 high. On a STAIR block the tops are level, 1.6 above
		/// the origin, so the hero walks 0.5 above them; a FLAT block is a ramp falling 1.25.
		/// </summary>
		static GameObject Stair(string name, GrowType growType, StairType stairType)
		{
			GameObject go = Prefab(name);
			go.tag = "block";

			for (int i = 0; i < 5; i++)
			{
				float top = growType == GrowType.STAIR ? 1.6f : 1.5f - 0.25f * i;
				Make("Cube", go, new Vector3(0f, top - 20f, -1f + 0.5f * i)).AddComponent<BoxCollider>().size = new Vector3(1f, 40f, 0.5f);
			}

			var stair = go.AddComponent<ActorStair>();
			stair.stairId = new DataStairId();
			stair.stairType = new DataStairType { type = growType, stairType = stairType };
			stair.blockPositions = new DataBlockPositions();
			stair.stairsAnimation = new DataStairsAnimation();
			stair.stairShoot = new DataStairShoot
			{
				spawnPoint = new Vector3(0f, stairType == StairType.FLAT_LASER ? 2.1f : 2f, 0f),
				direction = new Vector3(0f, 0.5f, -1f)
			};
			return go;
		}

		static ViewBlockPattern Pattern(params StairType[] blocks)
		{
			return new ViewBlockPattern { blocks = new List<StairType>(blocks) };
		}

		/// <summary>
		/// A prefab: an inactive root outside the scene, also entered in the Resources table.
		/// </summary>
		static GameObject Prefab(string name)
		{
			// Unlike a prefab asset, which Unity keeps out of the scene, this root is an ordinary
			// scene object; being inactive, it does not wake, and Instantiate copies start
			// inactive too.
			var go = new GameObject(name);
			go.SetActive(false);
			// Unity's Resources has no Register and loads only assets stored under Resources
			// folders; this stub's table takes objects made in code, under paths such as
			// Prefabs/dusty.
			Resources.Register("Prefabs/" + name, go);
			return go;
		}

		static GameObject Make(string name, GameObject parent, Vector3 localPosition = default)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			go.transform.localPosition = localPosition;
			return go;
		}

		static T Label<T>(GameObject parent, string name) where T : TMP_Text
		{
			return Make(name, parent).AddComponent<T>();
		}

		static GameObject Bullet(string name, Vector3 size, float lifeTime)
		{
			GameObject go = Prefab(name);
			var trigger = go.AddComponent<BoxCollider>();
			trigger.isTrigger = true;
			trigger.size = size;

			var bullet = go.AddComponent<ActorBullet>();
			bullet.attack = new DataAttack();
			bullet.lifeTime = new DataLifeTime { lifeTime = lifeTime };
			return go;
		}

		static Image Clear(GameObject go)
		{
			var image = go.AddComponent<Image>();
			image.color = new Color(1f, 1f, 1f, 0f);
			return image;
		}
	}
}
