/*
 * The player actor, assembled from movement and jump behaviors and their shared speed, state and
 * jump data, which reacts to an attack by dying and ending the game.
 */
using UnityEngine;
using DG.Tweening;

using Homebrew;

namespace Cellar
{
	public class ActorHero : Actor, IReceive<SignalAttack>
	{
		[FoldoutGroup("Setup")]
		public DataMoveSpeed moveSpeed;

		[FoldoutGroup("Setup")]
		public DataHeroState heroState;

		[FoldoutGroup("Setup")]
		public DataJump jump;

		private HeroState lastState = HeroState.DEATH;

		public ActorHero()
		{ }

		protected override void SetupBehaviors()
		{
			Add<BehaviorMoveHero>(true);
			Add<BehaviorJumpHero>(true);
		}

		protected override void SetupData()
		{
			Add(moveSpeed);
			Add(heroState);
			Add(jump);
		}

		/// <summary>
		/// Sets DEATH first, because the jump behavior checks that state to skip landing. Then it
		/// tweens the first child in one 3-second arc toward a point 10 units aside and 30 below,
		/// and broadcasts game over.
		/// </summary>
		public void HandleSignal(SignalAttack arg)
		{
			heroState.state = HeroState.DEATH;

			Transform hero = transform.GetChild(0);
			hero.DOJump(transform.position + new Vector3(10f, -30f, 0f), 10f, 1, 3f);

			ProcessingSignals.Default.Send(new SignalGameOver());
		}
	}
}
