/*
 * Runs the stair game on the signal bus. OnAwake caches session data, settings and scene objects,
 * and collects the tagged blocks into a list sorted by id. PrepareGame resets the session, chains
 * a starting run of stairs and drops cubes and hero into place. Each passed block takes one entry
 * of a random pattern to append a stair, trimming the oldest past 12. Game over saves a best
 * score, schedules follow-up signals and tears the stairs down. The stairs list is the state every
 * handler reads and changes.
 */
using DG.Tweening;
using Homebrew;
using System.Collections.Generic;
using UnityEngine;

namespace Cellar
{
	public class ProcessingGame : ProcessingBase, IAwake,
		IReceive<SignalStartGame>, IReceive<SignalRestartGame>,
		IReceive<SignalGameOver>, IReceive<SignalBlockPassed>
	{
		/// <summary>
		/// Ordered oldest to newest: AddNewBlock appends and RemoveFirstBlock drops index 0, so the
		/// last element is the attach point for the next stair.
		/// </summary>
		List<ActorStair> stairs = new List<ActorStair>();
		ActorHero hero;
		Transform camera;
		Transform worldUI;
		DataGameSession session;
		DataGameSettings settings;

		public void OnAwake()
		{
			session = Toolbox.Get<DataGameSession>();
			settings = Toolbox.Get<DataGameSettings>();

			camera = GameObject.Find("camera_main").transform;
			camera.position = settings.startCameraPosition;

			worldUI = GameObject.Find("[UI_WORLD]").transform;
			worldUI.position = settings.startWorldUIPosition;

			hero = GameObject.Find("hero").GetComponent<ActorHero>();
			// The hero starts 30 units above its start position so PrepareGame can drop it into
			// place.
			hero.transform.position = settings.startHeroPosition + new Vector3(0f, 30f, 0);

			var blocks = GameObject.FindGameObjectsWithTag("block");
			foreach(var block in blocks)
			{
				stairs.Add(block.GetComponent<ActorStair>());
			}

			// Sorting by stair id makes list order match spawn order, which AddNewBlock relies on
			// when it reads the last entry.
			stairs.Sort((ActorStair x, ActorStair y) =>
			{
				return x.stairId.id - y.stairId.id;
			});
		}

		public void PrepareGame(bool isRestart = false)
		{
			// Both the library clock and Unity's clock are reset, undoing any speed-up from
			// IncreaseTimeScale in a previous run.
			Homebrew.Time.Default.timeScale = 1;
			UnityEngine.Time.timeScale = 1f;

			session.CleanSession();

			// Vector3.zero is only a placeholder base here; the next line sets the real start
			// position.
			var baseStair = AddNewBlock(StairType.STAIR, GrowType.FLAT, Vector3.zero);
			baseStair.transform.position = settings.startBlockPosition;
			baseStair.stairsAnimation.isShowAppearing = false;

			// Seven more stairs follow the base one, each placed relative to the current last
			// stair.
			for (int i = 0; i < 7; i++)
			{
				var stair = AddNewBlock(StairType.STAIR);
				stair.stairsAnimation.isShowAppearing = false;
			}

			int cubeCounter = 0;
			var animDist = new Vector3(0, 20, 0);

			// Every cube of every listed stair rises from 20 units below, staggered 0.05 s per
			// cube; e.g. the 10th cube (counter 9) starts after 0.45 s.
			foreach(var stair in stairs)
			{
				foreach (var cube in stair.blockPositions.cubes)
				{
					float delay = cubeCounter * 0.05f;
					cubeCounter++;

					var oldPos = cube.localPosition;
					cube.localPosition = oldPos - animDist;

					cube.gameObject.SetActive(true);
					cube.DOLocalMove(oldPos, 0.7f)
						.SetEase(Ease.OutSine)
						.SetDelay(delay);
				}
			}

			hero.transform.position = settings.startHeroPosition + new Vector3(0f, 30f, 0f);
			camera.position = settings.startCameraPosition;
			worldUI.position = settings.startWorldUIPosition;

			// The hero's drop waits until the last cube lands: with 40 cubes, 0.05*40+0.7 = 2.7 s.
			// Camera and world UI start following only after landing, with offsets taken from
			// their just-reset positions.
			hero.transform.DOMove(settings.startHeroPosition, 1.5f)
				.SetDelay(0.05f*cubeCounter+0.7f)
				.SetEase(Ease.InSine)
				.OnComplete(() =>
				{
					Toolbox.Get<ProcessingFollowHero>().Add(camera).Add(worldUI);

					// A restart starts moving at once; a first game sends SignalPrestart and waits
					// for SignalStartGame instead.
					if(isRestart)
					{
						hero.heroState.state = HeroState.MOVE;
					}
					else
					{
						ProcessingSignals.Default.Send(new SignalPrestart());
					}

				});
		}

		public void HandleSignal(SignalStartGame arg)
		{
			hero.heroState.state = HeroState.MOVE;
		}

		public void HandleSignal(SignalRestartGame arg)
		{
			hero.transform.GetChild(0).localPosition = Vector3.zero;
			PrepareGame(true);
		}

		public void HandleSignal(SignalGameOver arg)
		{
			Homebrew.Time.Default.timeScale = 1f;
			UnityEngine.Time.timeScale = 1f;

			// Followers are removed by name, so camera and world UI stop tracking the hero after
			// game over.
			Toolbox.Get<ProcessingFollowHero>().Remove(camera.name).Remove(worldUI.name);

			var saver = Toolbox.Get<ProcessingDataSaver>();
			var oldScore = saver.Load<DataScore>();
			// A missing save or a higher session score replaces the stored best; an equal score
			// leaves it unchanged.
			if(oldScore == null || session.score > oldScore.score)
			{
				oldScore = new DataScore() { score = session.score };
				saver.Save(oldScore);
			}

			// At 3 s the high score signal goes out; one second later either the rate dialog or an
			// interstitial ad is requested, depending on the dialogs check.
			Timer.Add(3f, () =>
			{
				ProcessingSignals.Default.Send(new SignalHighScore());
				Timer.Add(1f, () =>
				{
					if (Toolbox.Get<ProcessingDialogs>().IsCanShowRateUs())
					{
						ProcessingSignals.Default.Send(new SignalUIShowRateUs());
					}
					else
					{
						ProcessingSignals.Default.Send(new SignalAdShowInterstitial());
					}
				});
			});

			// At 1.5 s solid cubes sink 30 units with the same 0.05 s stagger and are hidden, then
			// their local position is restored; hole stairs are skipped.
			Timer.Add(1.5f, () =>
			{
				int counter = 0;
				var animDist = new Vector3(0, 30, 0);

				foreach(var stair in stairs)
				{
					if (stair.stairType.stairType == StairType.FLAT_HOLE || stair.stairType.stairType == StairType.STAIR_HOLE)
						continue;

					foreach(var block in stair.blockPositions.cubes)
					{
						
						{
							float delay = counter * 0.05f;
							counter++;

							var pos = block.localPosition;
							block.DOLocalMove(pos - animDist, 0.7f)
								.SetEase(Ease.OutSine)
								.SetDelay(delay)
								.OnComplete(() =>
								{
									block.gameObject.SetActive(false);
									block.localPosition = pos;
								});
						}
					}
				}

				// Destroy blocks
				Timer.Add(counter*0.05f+0.8f, () =>
				{
					// Runs 0.1 s after the last sink tween ends (counter*0.05+0.8 against a last
					// start of (counter-1)*0.05 plus 0.7 s). Hole stairs are destroyed too, and
					// the emptied list lets PrepareGame rebuild from a fresh base.
					foreach(var stair in stairs)
					{
						stair.HandleDestroyGO();
					}
					stairs.Clear();

				});

			});

		}

		public void HandleSignal(SignalBlockPassed arg)
		{
			// Blocks with ids 0 to 2 pass without scoring.
			if(arg.blockId > 2)
			{
				session.score += 1;
				ProcessingSignals.Default.Send(new SignalUpdateScore() { score = session.score });
			}

			// Once the previous pattern is used up, a new one is drawn using the current score,
			// and curBlock walks its blocks list.
			if (session.curPattern == null)
			{
				var factory = Toolbox.Get<FactoryStairscase>();
                session.curPattern = factory.RandomPattern(session.score);
				session.curBlock = 0;
			}

			var typeNext = session.curPattern.blocks[session.curBlock];
			session.curBlock++;

			// Clearing the pattern after its last entry forces a fresh draw next time; a 3-block
			// pattern yields entries 0, 1, 2, then resets.
			if(session.curBlock == session.curPattern.blocks.Count)
			{
				session.curPattern = null;
			}

			AddNewBlock(typeNext);

			// Keeps at most 12 stairs: each stair beyond that destroys the oldest.
			if (stairs.Count > 12)
			{
				RemoveFirstBlock();
			}

		}

		void RemoveFirstBlock()
		{
			stairs[0].HandleDestroyGO();
			stairs.RemoveAt(0);
		}

		ActorStair AddNewBlock(StairType type)
		{
			// Needs at least one stair in the list; the previous stair's grow type picks the
			// height step.
			var last = stairs[stairs.Count - 1];
			var growType = last.stairType.type;

			return AddNewBlock(type, growType, last.transform.position);
		}

		ActorStair AddNewBlock(StairType type, GrowType beforeGrowType, Vector3 beforePos)
		{
			var factory = Toolbox.Get<FactoryStairscase>();
			var go = factory.Spawn(type);
			var actor = go.GetComponent<ActorStair>();

			Vector3 difPosition;

			// Every step moves 2.5 forward; the drop depends on the grow types: flat after flat
			// drops 1.25, stair after flat 1, flat after stair 0.25, stair after stair stays
			// level.
			if(beforeGrowType == GrowType.FLAT && actor.stairType.type == GrowType.FLAT)
			{
				difPosition = new Vector3(0, -1.25f, (2.5f));
			}
			else if(beforeGrowType == GrowType.FLAT && actor.stairType.type == GrowType.STAIR)
			{
				difPosition = new Vector3(0f, -1, (2.5f));
			}
			else if(beforeGrowType == GrowType.STAIR && actor.stairType.type == GrowType.FLAT)
			{
				difPosition = new Vector3(0, -0.25f, (2.5f));
			}
			else
			{
				difPosition = new Vector3(0, 0, (2.5f));
			}

			go.transform.position = beforePos + difPosition;

			// Ids come from the session counter, so they rise with spawn order; the speed check
			// sees each id before the counter advances.
			actor.stairId.id = session.idCounter;
			IncreaseTimeScale(session.idCounter);

			session.idCounter++;

			stairs.Add(actor);

			return actor;
		}

		void IncreaseTimeScale(int lastBlockId)
		{
			// Speeds up only on ids that are multiples of 50 (50, 100, ...); the first guard
			// excludes 0. Each step adds timeScaleStep to both clocks, capped at maxTimeScale.
			if (lastBlockId < 5)
				return;

			if (lastBlockId % 50 != 0)
				return;

			Homebrew.Time.Default.timeScale += settings.timeScaleStep;
			if(Homebrew.Time.Default.timeScale > settings.maxTimeScale)
			{
				Homebrew.Time.Default.timeScale = settings.maxTimeScale;
			}

			UnityEngine.Time.timeScale += settings.timeScaleStep;
			if (UnityEngine.Time.timeScale > settings.maxTimeScale)
			{
				UnityEngine.Time.timeScale = settings.maxTimeScale;
			}

		}
		
	}
}
