/*
 * Checks the rules the game builds on by calling its parts directly inside a running Game, instead
 * of through player commands. It covers pattern choice, time scale steps, saved data, signal
 * delivery, scene and resource lookup, attribute-filled groups, pooling, followers, rating dialog
 * state and doubled labels.
 */
using System.Linq;
using Homebrew;
using TMPro;
using UnityEngine;
using Xunit;

namespace Cellar.Tests
{
	/// <summary>
	/// The rules the jobs rest on.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// Counts what reaches it. Touch signals are taken as global signals and sound signals only
		/// from the instance it is added to.
		/// </summary>
		class Receiver : IReceiveGlobal<SignalTouch>, IReceive<SignalPlaySound>
		{
			public int touches;
			public int sounds;

			public void HandleSignal(SignalTouch arg) { touches++; }
			public void HandleSignal(SignalPlaySound arg) { sounds++; }
		}

		class Holder
		{
			/// <summary>
			/// ProcessingGroupAttributes.Setup fills these fields: heroes with actors holding
			/// DataHeroState, and dust with actors holding DataLifeTime but not DataAttack.
			/// </summary>
			[GroupBy(typeof(DataHeroState))]
			public Group heroes;

			[GroupBy(typeof(DataLifeTime)), GroupExclude(typeof(DataAttack))]
			public Group dust;
		}

		[Fact]
		public void PatternsAreNeutralFirstThenHardByScoreElseEasy()
		{
			using (var game = new Game())
			{
				FactoryStairscase factory = game.Scene.stairs;
				game.Scene.settings.neutralChance = 1f;
				Assert.Contains(factory.RandomPattern(2000), factory.neutralPatterns);

				game.Scene.settings.neutralChance = 0f;
				Assert.Contains(factory.RandomPattern(2000), factory.hardPatterns);
				Assert.Contains(factory.RandomPattern(0), factory.easyPatterns);

				// At score 1000, 400 draws are expected to be hard 140 to 260 times, that is about
				// half of them with a margin of 60.
				int hard = Enumerable.Range(0, 400).Count(i => factory.hardPatterns.Contains(factory.RandomPattern(1000)));
				Assert.InRange(hard, 140, 260);
			}
		}

		[Fact]
		public void TimeScaleRisesEvery50BlocksUpToTheCapAndGameOverResetsIt()
		{
			using (var game = new Game())
			{
				game.Patterns(StairType.STAIR);
				game.Scene.settings.maxTimeScale = 1.15f;
				game.Run("wait 6");

				// The staircase holds ids 0 to 7; each passed block adds the next id.
				for (int id = 8; id < 50; id++) ProcessingSignals.Default.Send(new SignalBlockPassed());
				// Ids 8 to 49 are passed, and the scale is still 1. Id 50 raises it to 1.1, in
				// both Homebrew and Unity time.
				Assert.Equal(1f, Homebrew.Time.Default.timeScale);

				ProcessingSignals.Default.Send(new SignalBlockPassed());
				Assert.Equal(1.1f, Homebrew.Time.Default.timeScale, 4);
				Assert.Equal(1.1f, UnityEngine.Time.timeScale, 4);

				// Id 100 would raise it again, but the expected value is the 1.15 cap set above. A
				// game over puts both clocks back to 1.
				for (int id = 51; id <= 100; id++) ProcessingSignals.Default.Send(new SignalBlockPassed());
				Assert.Equal(1.15f, Homebrew.Time.Default.timeScale, 4);
				Assert.Equal(1.15f, UnityEngine.Time.timeScale, 4);

				ProcessingSignals.Default.Send(new SignalGameOver());
				Assert.Equal(1f, Homebrew.Time.Default.timeScale);
				Assert.Equal(1f, UnityEngine.Time.timeScale);
			}
		}

		[Fact]
		public void DataSaverSavesLoadsAndGivesNullForAMissingFile()
		{
			using (new Game())
			{
				var saver = Toolbox.Get<ProcessingDataSaver>();
				// No saved file yet, so Load gives null. A second save replaces the first, and a
				// new saver reads 12 back from disk.
				Assert.Null(saver.Load<DataScore>());

				saver.Save(new DataScore { score = 7 });
				saver.Save(new DataScore { score = 12 });
				Assert.Equal(12, new ProcessingDataSaver().Load<DataScore>().score);

				// A saver hands back the object it loaded, so a change made to it shows on the
				// next Load without any save.
				var fresh = new ProcessingDataSaver();
				fresh.Load<DataScore>().score = 20;
				Assert.Equal(20, fresh.Load<DataScore>().score);
			}
		}

		[Fact]
		public void SignalsReachGlobalAndLocalReceiversAndRemovalWaitsAFrame()
		{
			using (var game = new Game())
			{
				var local = new ProcessingSignals();
				var receiver = new Receiver();
				local.Add(receiver);

				// The global touch reaches the receiver from Default; the sound reaches it only
				// from local, so each count is 1.
				ProcessingSignals.Default.Send(new SignalTouch());
				ProcessingSignals.Default.Send(new SignalPlaySound());
				local.Send(new SignalPlaySound());
				Assert.Equal(1, receiver.touches);
				Assert.Equal(1, receiver.sounds);

				// A removal takes effect only after a frame: a send in the same frame still
				// counts, and after the 0.05 s wait neither signal arrives.
				local.Remove(receiver);
				local.Send(new SignalPlaySound());
				Assert.Equal(2, receiver.sounds);

				game.Run("wait 0.05");
				local.Send(new SignalPlaySound());
				ProcessingSignals.Default.Send(new SignalTouch());
				Assert.Equal(2, receiver.sounds);
				Assert.Equal(1, receiver.touches);
			}
		}

		[Fact]
		public void SceneAndResourcesLookUpAndCache()
		{
			using (var game = new Game())
			{
				Transform hero = ProcessingScene.Default.Get("hero");
				Assert.Same(game.Scene.hero.transform, hero);
				// The found transform stays cached, so it is still returned once deactivated.
				// Dynamic and WorldParenters.Level give the same object.
				hero.gameObject.SetActive(false);
				Assert.Same(hero, ProcessingScene.Default.Get("hero"));
				Assert.Null(ProcessingScene.Default.Get("nothing"));
				Assert.Same(ProcessingScene.Default.Get("Dynamic"), ProcessingScene.Default.Get(WorldParenters.Level));

				Assert.Same(game.Scene.stairs.bulletPrefab, ProcessingResources.GetPrefab<GameObject>("bullet"));
				Assert.Null(ProcessingResources.Get<GameObject>("missing"));
				// Registering an asset after a failed lookup changes nothing: the missing result
				// stays cached.
				Resources.Register("missing", game.Scene.stairs.laserPrefab);
				Assert.Null(ProcessingResources.Get<GameObject>("missing"));
			}
		}

		[Fact]
		public void GroupFieldsHoldTheActiveActorsWithTheirData()
		{
			using (var game = new Game())
			{
				var holder = new Holder();
				ProcessingGroupAttributes.Default.Setup(holder);
				Assert.Equal(new Actor[] { game.Scene.hero }, holder.heroes.actors);

				// Only the dust instance joins the dust group, and the bullet is expected to stay
				// out of it; after its 1 s lifetime the group is empty.
				Transform dust = this.Populate(Pool.Entities, game.Scene.stairs.dustyPrefab);
				this.Populate(Pool.Entities, game.Scene.stairs.bulletPrefab);
				Assert.Equal(new Actor[] { dust.GetComponent<ActorDusty>() }, holder.dust.actors);

				game.Run("wait 1");
				Assert.Empty(holder.dust.actors);
			}
		}

		[Fact]
		public void PoolReusesWhatItsLifetimeReturned()
		{
			using (var game = new Game())
			{
				Transform dust = this.Populate(Pool.Entities, game.Scene.stairs.dustyPrefab, new Vector3(1f, 2f, 3f));
				Assert.True(dust.gameObject.activeInHierarchy);
				Assert.Equal(3f, dust.position.z);
				Assert.True(dust.GetComponent<ParticleSystem>().isPlaying);

				game.Run("wait 1");
				Transform again = null;
				// Once the lifetime has returned the dust, up to 15 more requests are made until
				// the pool hands back the same instance.
				for (int i = 0; i < 15 && again != dust; i++) again = this.Populate(Pool.Entities, game.Scene.stairs.dustyPrefab);
				Assert.Same(dust, again);
			}
		}

		[Fact]
		public void FollowersKeepTheirOffsetAndAnUnknownNameIsLogged()
		{
			using (var game = new Game())
			{
				game.Patterns(StairType.STAIR);
				game.Run("wait 7");
				Transform touch = GameObject.Find("touch").transform;
				Vector3 offset = touch.position - game.Hero;
				// The touch object keeps its z offset from the hero as the hero runs. The unknown
				// name only produces an error line, and the test goes on.
				Toolbox.Get<ProcessingFollowHero>().Add("touch").Add("nothing");

				game.Run("button", "wait 1");
				Assert.True(game.Hero.z > 4f);
				Assert.Equal(offset.z, (touch.position - game.Hero).z, 3);
				Assert.Contains("Not found object with name nothing", game.Errors);
			}
		}

		[Fact]
		public void RateUsLaterWaitsForTheNextStartAndNeverStopsIt()
		{
			using (new Game())
			{
			}

			using (var game = new Game(false))
			{
				Assert.True(Toolbox.Get<ProcessingDialogs>().IsCanShowRateUs());
				ProcessingSignals.Default.Send(new SignalUIShowRateUs());
				// Answering later turns the dialog off for this run only; the next start can show
				// it again.
				game.Run("wait 2", "rate later");
				Assert.False(Toolbox.Get<ProcessingDialogs>().IsCanShowRateUs());
			}

			using (var game = new Game(false))
			{
				Assert.True(Toolbox.Get<ProcessingDialogs>().IsCanShowRateUs());
				ProcessingSignals.Default.Send(new SignalUIShowRateUs());
				game.Run("wait 2", "rate never");
			}

			// Once never has been chosen, later starts can no longer show the dialog.
			using (new Game(false))
			{
				Assert.False(Toolbox.Get<ProcessingDialogs>().IsCanShowRateUs());
			}
		}

		[Fact]
		public void DoubleTextCopiesItsLabelShiftedAndRecolouredAndKeepsItInStep()
		{
			using (new Game())
			{
				// The object is built inactive and activated only once the label and settings are
				// in place, when the second label is expected to appear.
				var go = new GameObject("double");
				go.SetActive(false);
				var label = new GameObject("label");
				label.transform.parent = go.transform;
				label.AddComponent<TextMeshPro>();
				var twin = go.AddComponent<DoubleTextMeshPro>();
				twin.distance = new Vector3(0.1f, -0.1f, 0f);
				twin.secondColor = new Color(0f, 0f, 0f, 1f);
				go.SetActive(true);

				// The copy sits 0.1 lower than the label, and its red is the 0 of secondColor;
				// SetText changes both texts.
				TextMeshPro[] texts = twin.GetComponentsInChildren<TextMeshPro>();
				Assert.Equal(2, texts.Length);
				Assert.Equal(-0.1f, texts[1].transform.position.y - texts[0].transform.position.y, 4);
				Assert.Equal(0f, texts[1].color.r);

				twin.SetText("7");
				Assert.All(texts, text => Assert.Equal("7", text.text));
			}
		}
	}
}
