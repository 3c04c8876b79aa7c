/*
 * Plays the game through the player program's text commands and checks what it prints and saves.
 * The runs cover the start with and without a consent answer, scoring and staircase length, jumps,
 * deaths, the saved best score, interstitial and rating rules, analytics sessions, the tutorial
 * and the debug console. Each Game clears saved data unless it is built with false; a Game built
 * with false sees what an earlier run saved, and that is how these tests reach a second start.
 */
using System.IO;
using Cellar;
using Homebrew;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Cellar.Tests
{
	/// <summary>
	/// One test a job, played as the player program plays it.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// The default Game points the proxy at closed port 1, so the consent lookup fails, and the
		/// test expects ads to start with consent False. It also expects 8 stairs and the hero at
		/// height 2.25, compared to 3 decimal places.
		/// </summary>
		[Fact]
		public void StartWithoutNetworkLaysTheStaircaseAndShowsStart()
		{
			using (var game = new Game())
			{
				game.Run("wait 6");

				Assert.Contains("initialize(YOUR_APPODEAL_APP_KEY, INTERSTITIAL | BANNER_BOTTOM, consent: False)", game.Output);
				Assert.Contains("[ads] Appodeal.show(BANNER_BOTTOM)", game.Output);
				Assert.Equal(8, game.Stairs);
				Assert.Equal(2.25f, game.Hero.y, 3);
				Assert.Contains("[label] button_label: START", game.Output);
			}
		}

		/// <summary>
		/// The country server answers DE for the first three games. A fresh game that gets the
		/// answer no stores 0. The next fresh game holds ads back until the dialog is answered, and
		/// the answer yes stores 1.
		/// </summary>
		[Fact]
		public void ConsentIsAskedInTheUnionStoredAndGivenElsewhere()
		{
			using (var server = new GeoServer("DE"))
			{
				using (var game = new Game(true, server.Port))
				{
					game.Run("wait 3", "gdpr no", "wait 1");
					Assert.Contains("consent: False", game.Output);
					Assert.Equal(0, PlayerPrefs.GetInt("KEY_IS_ACCEPTED_GDPR"));
				}

				using (var game = new Game(true, server.Port))
				{
					game.Run("wait 3");
					Assert.True(game.Scene.dialogGDPR.gameObject.activeSelf);
					Assert.DoesNotContain("[ads] Appodeal.initialize", game.Output);

					game.Run("gdpr yes", "wait 6");
					Assert.False(game.Scene.dialogGDPR.gameObject.activeSelf);
					Assert.Contains("consent: True", game.Output);
					Assert.Contains("[label] button_label: START", game.Output);
					Assert.Contains("[analytics] Flurry.logEvent(event_gdpr, {button_clcik: yes})", game.Output);
					Assert.Equal(1, PlayerPrefs.GetInt("KEY_IS_ACCEPTED_GDPR"));
				}

				// Built with false, so the stored 1 is kept; requests staying at 2 means this
				// start made no lookup and used the stored answer.
				using (var game = new Game(false, server.Port))
				{
					game.Run("wait 6");
					Assert.Equal(2, server.requests);
					Assert.Contains("consent: True", game.Output);
					Assert.Contains("[label] button_label: START", game.Output);
				}

				// A fresh game with another country makes one more request, gets no dialog and
				// starts with consent True.
				server.countryCode = "US";

				using (var game = new Game(true, server.Port))
				{
					game.Run("wait 3");
					Assert.Equal(3, server.requests);
					Assert.False(game.Scene.dialogGDPR.gameObject.activeSelf);
					Assert.Contains("consent: True", game.Output);
				}
			}
		}

		/// <summary>
		/// With only plain stairs in every pattern, the score is still 0 at 1.5 s after START and
		/// becomes 1 by 1.7 s.
		/// </summary>
		[Fact]
		public void RunScoresFromTheFourthPassedBlockAndKeepsTheStaircaseShort()
		{
			using (var game = new Game())
			{
				game.Patterns(StairType.STAIR);
				game.Start();
				game.Run("wait 1.5");
				Assert.Contains("[sound] gameStart", game.Output);
				Assert.Equal(0, game.Scene.session.score);
				Assert.Equal(11, game.Stairs);

				game.Run("wait 0.2");
				Assert.Equal(1, game.Scene.session.score);
				Assert.Contains("[label] score_label: 1", game.Output);

				// After 3 more seconds the hero is past z 23, yet the staircase only grows from 11
				// to 12 pieces. The camera and the world UI stay at their start offsets from the
				// hero along z.
				game.Run("wait 3");
				Assert.True(game.Hero.z > 23f);
				Assert.Equal(12, game.Stairs);
				DataGameSettings settings = game.Scene.settings;
				Assert.Equal(settings.startCameraPosition.z - settings.startHeroPosition.z, game.Camera.z - game.Hero.z, 3);
				Assert.Equal(settings.startWorldUIPosition.z - settings.startHeroPosition.z, game.WorldUI.z - game.Hero.z, 3);
			}
		}

		/// <summary>
		/// A tap before START gives no jump sound. After START, three taps give JUMP_1 and then
		/// JUMP_2, but only two jump sounds, so a third jump in the air is refused.
		/// </summary>
		[Fact]
		public void TapsJumpTwiceAtMostAndLandingRaisesDust()
		{
			using (var game = new Game())
			{
				game.Patterns(StairType.STAIR);
				game.Run("wait 7", "tap");
				Assert.Equal(0, game.Count("[sound] jump"));

				game.Run("button", "tap", "wait 0.1");
				Assert.Equal(HeroState.JUMP_1, game.State);

				game.Run("tap", "wait 0.1", "tap");
				Assert.Equal(HeroState.JUMP_2, game.State);
				Assert.Equal(2, game.Count("[sound] jump"));

				// A second later the hero has landed: it is back in MOVE, and the landing played
				// the dust particles and the hit sound.
				game.Run("wait 1");
				Assert.Equal(HeroState.MOVE, game.State);
				Assert.Contains("[particles] dusty", game.Output);
				Assert.Contains("[sound] hit", game.Output);
			}
		}

		/// <summary>
		/// Each case pairs a danger with the x its view is expected to reach. A hole is laid among
		/// stairs, and the shooting and laser blocks among flats, as the third block of a
		/// seven-block pattern.
		/// </summary>
		[Theory]
		[InlineData(StairType.STAIR_HOLE, 0f)]
		[InlineData(StairType.FLAT_SHOOT, 10f)]
		[InlineData(StairType.FLAT_LASER, 10f)]
		public void HoleBulletAndLaserEndTheRun(StairType danger, float fallX)
		{
			using (var game = new Game())
			{
				StairType ground = danger == StairType.STAIR_HOLE ? StairType.STAIR : StairType.FLAT;
				game.Patterns(ground, ground, danger, ground, ground, ground, ground);
				game.Start();
				game.Run("wait 8");

				Assert.Equal(HeroState.DEATH, game.State);
				Assert.Contains("[label] game_over_label: GAME OVER", game.Output);
				// A hole drops the view straight down; an attack throws it aside.
				Assert.Equal(fallX, game.Scene.hero.transform.GetChild(0).position.x, 3);
			}
		}

		/// <summary>
		/// The tap at 4.1 s after START is timed to carry the hero over the hole in the second
		/// block; 2 s later the hero is still moving, past z 25.
		/// </summary>
		[Fact]
		public void JumpCarriesTheHeroOverAHole()
		{
			using (var game = new Game())
			{
				game.Patterns(StairType.STAIR, StairType.STAIR_HOLE, StairType.STAIR, StairType.STAIR, StairType.STAIR, StairType.STAIR);
				game.Start();
				game.Run("wait 4.1", "tap", "wait 2");

				Assert.Equal(HeroState.MOVE, game.State);
				Assert.True(game.Hero.z > 25f);
			}
		}

		/// <summary>
		/// Count counts output lines, so each assertion counts interstitial shows. The first game
		/// over shows none and no rating dialog, since this is the first start.
		/// </summary>
		[Fact]
		public void GameOverSavesTheBestScoreThenShowsAnInterstitialOnceIn120Seconds()
		{
			using (var game = new Game())
			{
				game.Patterns(StairType.STAIR, StairType.STAIR, StairType.STAIR_HOLE);
				game.Start();
				game.Run("wait 14");

				string file = Path.Combine(Game.DataPath, "game_data_v1_DataScore");
				int best = JsonUtility.FromJson<DataScore>(File.ReadAllText(file)).score;
				Assert.True(best > 0);
				Assert.Contains("[label] best_score_label: " + best, game.Output);
				Assert.Equal(0, game.Count("[ads] Appodeal.show(INTERSTITIAL)"));
				Assert.False(game.Scene.dialogRateUs.gameObject.activeSelf);

				// After a 100 s wait, the second game over shows one interstitial. The third comes
				// about 16 s later, inside 120 s, and shows none; the next one after another 100 s
				// wait shows the second.
				game.Run("wait 100", "button", "wait 16");
				Assert.Equal(1, game.Count("[ads] Appodeal.show(INTERSTITIAL)"));

				game.Run("button", "wait 16");
				Assert.Equal(3, game.Count("GAME OVER"));
				Assert.Equal(1, game.Count("[ads] Appodeal.show(INTERSTITIAL)"));

				game.Run("wait 100", "button", "wait 16");
				Assert.Equal(2, game.Count("[ads] Appodeal.show(INTERSTITIAL)"));
			}
		}

		/// <summary>
		/// The empty first Game only clears the data folder, so the file written next is the sole
		/// saved data. The following Game(false) starts from a best of 100.
		/// </summary>
		[Fact]
		public void LowerScoreKeepsTheBestAndALaterStartAsksForARating()
		{
			using (new Game())
			{
			}

			File.WriteAllText(Path.Combine(Game.DataPath, "game_data_v1_DataScore"), "{\"score\":100}");

			// A run that dies early scores below 100, so the best label and the file both keep
			// 100. This counts as a later start, so the rating dialog opens.
			using (var game = new Game(false))
			{
				game.Patterns(StairType.STAIR, StairType.STAIR_HOLE);
				game.Start();
				game.Run("wait 14");

				Assert.Contains("[label] best_score_label: 100", game.Output);
				Assert.Contains("100", File.ReadAllText(Path.Combine(Game.DataPath, "game_data_v1_DataScore")));
				Assert.True(game.Scene.dialogRateUs.gameObject.activeSelf);
			}
		}

		/// <summary>
		/// At 8 s the hero is dead but the button is not yet shown, so the press is refused and the
		/// score label has not been cleared.
		/// </summary>
		[Fact]
		public void RestartLaysANewStaircaseAndTheHeroMovesOnceItLands()
		{
			using (var game = new Game())
			{
				game.Patterns(StairType.STAIR, StairType.STAIR_HOLE);
				game.Start();
				game.Run("wait 8", "button");
				Assert.Contains("The button is not shown", game.Output);
				// Carriage returns are removed so that the match on the "\n" line end also holds
				// on Windows.
				Assert.DoesNotContain("[label] score_label: \n", game.Output.Replace("\r", ""));

				// A press once the button shows puts the camera and world UI back at their start
				// heights, lays a fresh 8-stair staircase and clears the score. The hero stays in
				// DEATH until it lands, and it moves on within 5 s.
				game.Run("wait 6", "button", "wait 1");
				Assert.Equal(game.Scene.settings.startCameraPosition.y, game.Camera.y, 3);
				Assert.Equal(game.Scene.settings.startWorldUIPosition.y, game.WorldUI.y, 3);
				Assert.Equal(8, game.Stairs);
				Assert.Contains("[label] score_label: \n", game.Output.Replace("\r", ""));
				Assert.Equal(0, game.Scene.session.score);
				Assert.Equal(HeroState.DEATH, game.State);

				game.Run("wait 5");
				Assert.Equal(HeroState.MOVE, game.State);
				Assert.True(game.Hero.z > 1f);
			}
		}

		/// <summary>
		/// Smile 2 must not open the store and smile 3 must, as the comparison with smile &gt;= 3
		/// checks. Both are logged, close the dialog and stop it from showing again.
		/// </summary>
		[Theory]
		[InlineData(2)]
		[InlineData(3)]
		public void RatingThreeOrMoreOpensTheStoreAndStopsTheDialog(int smile)
		{
			using (new Game())
			{
			}

			// The empty Game before this one makes this a later start, which the rating dialog
			// needs.
			using (var game = new Game(false))
			{
				game.Patterns(StairType.STAIR, StairType.STAIR_HOLE);
				game.Start();
				game.Run("wait 14", "rate " + smile);

				Assert.Equal(smile >= 3, game.Output.Contains("[open url] https://play.google.com/store/apps/details?id=com.belralix.cellar"));
				Assert.Contains("[analytics] Flurry.logEvent(event_rate_us, {rate: " + smile + "})", game.Output);
				Assert.False(game.Scene.dialogRateUs.gameObject.activeSelf);
				Assert.False(Toolbox.Get<ProcessingDialogs>().IsCanShowRateUs());
			}
		}

		/// <summary>
		/// Pausing ends the analytics session. Resuming starts a new one, so two start lines are
		/// expected: one from launch and one from the resume.
		/// </summary>
		[Fact]
		public void AnalyticsSessionFollowsPauseAndEventsAreLogged()
		{
			using (var game = new Game())
			{
				game.Run("wait 1", "pause");
				Assert.Equal(1, game.Count("Flurry.onEndSession()"));

				game.Run("resume");
				Assert.Equal(2, game.Count("Flurry.onStartSession(YOUR_FLURRY_API_KEY)"));
				Assert.Contains("[ads] Appodeal.onResume()", game.Output);
			}
		}

		/// <summary>
		/// The tutorial image is fully shown 3 s after the first START and has faded out by 7 s. A
		/// later start, built with false, keeps it at alpha 0.
		/// </summary>
		[Fact]
		public void TutorialFadesInAndOutOnTheFirstStartOnly()
		{
			using (var game = new Game())
			{
				Image tutorial = GameObject.Find("tutorial").GetComponent<Image>();
				game.Start();
				game.Run("wait 3");
				Assert.Equal(1f, tutorial.color.a);

				game.Run("wait 4");
				Assert.Equal(0f, tutorial.color.a);
			}

			using (var game = new Game(false))
			{
				game.Start();
				game.Run("wait 3");
				Assert.Equal(0f, GameObject.Find("tutorial").GetComponent<Image>().color.a);
			}
		}

		/// <summary>
		/// Errors is read from the captured standard error, apart from the normal output.
		/// </summary>
		[Fact]
		public void ConsoleRunsTestCommandAndRefusesAnUnknownOne()
		{
			using (var game = new Game())
			{
				game.Run("console TestCommand hello", "console Nothing");

				Assert.Contains("hello", game.Output);
				Assert.Contains("Unknown command Nothing", game.Errors);
			}
		}
	}
}
