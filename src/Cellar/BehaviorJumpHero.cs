/*
 * Drives the hero's jumps from global touch signals. A touch while moving starts the first jump, a
 * touch during it starts a second, and touches in other states are ignored. Each jump tweens the
 * first child in one arc back to its local origin and plays a jump sound. On landing the state
 * returns to MOVE, and one frame later a dust prefab appears at the hero's feet with a hit sound.
 * An attack during a jump kills the tween.
 */
using UnityEngine;
using DG.Tweening;

using Homebrew;

namespace Cellar
{
	public class BehaviorJumpHero : ActorBehavior, IReceiveGlobal<SignalTouch>, IReceive<SignalAttack>
	{
		[Bind]
		private DataMoveSpeed moveSpeed;

		[Bind]
		private DataHeroState heroState;

		[Bind]
		private DataJump dataJump;

		private Tween jumpTween;

		private Transform jumper;

		private EntitySound soundJump;
		private EntitySound soundHit;

		public BehaviorJumpHero()
		{ }

		protected override void Setup()
		{
			jumper = actor.transform.GetChild(0);

			var fSounds = Toolbox.Get<FactorySounds>();
			soundJump = fSounds.Populate(fSounds.jump);
			soundHit = fSounds.Populate(fSounds.hit);
		}

		public void HandleSignal(SignalTouch arg)
		{
			if (heroState.state == HeroState.MOVE ||
				heroState.state == HeroState.JUMP_1)
			{
				JumpTween();
			}
		}

		private void JumpTween()
		{
			if (jumpTween != null)
			{
				// Killing the running tween lets a second jump restart the arc from the child's
				// current height.
				jumpTween.Kill();
			}

			if (heroState.state == HeroState.JUMP_1)
			{
				heroState.state = HeroState.JUMP_2;
			}
			else
			{
				heroState.state = HeroState.JUMP_1;
			}

			soundJump.signals.Send(new SignalPlaySound());

			jumpTween = jumper
				.DOLocalJump(Vector3.zero, dataJump.jumpPower, 1, dataJump.duration)
				.SetEase(Ease.Linear)
				.OnComplete(AfterJump);
		}

		private void AfterJump()
		{
			if (heroState.state == HeroState.DEATH) return;
			heroState.state = HeroState.MOVE;

			Timer.Add(Homebrew.Time.DeltaTime, () =>
			{
				// Checked again inside the delayed callback because an attack can arrive between
				// landing and the next frame.
				if (heroState.state == HeroState.DEATH) return;

				GameObject prefab = Toolbox.Get<FactoryStairscase>().dustyPrefab;
				Transform entity = this.Populate(Pool.Entities, prefab, default, default, null);
				// Places the dust 0.1 units above the actor's origin, measured in the actor's
				// local space.
				entity.transform.position = actor.transform.TransformPoint(new Vector3(0f, 0.1f, 0f));

				soundHit.signals.Send(new SignalPlaySound());
			});
		}
		public void HandleSignal(SignalAttack arg)
		{
			if (heroState.state == HeroState.JUMP_1 ||
				heroState.state == HeroState.JUMP_2)
			{
				// jumpTween is set here because the JUMP states are only entered in JumpTween,
				// which always assigns it.
				jumpTween.Kill();
			}
		}
	}
}
