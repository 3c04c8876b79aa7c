// Stand-in for DOTween (DG.Tweening): the tweens the game starts on transforms and images.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return target.DOJump(endValue, 0f, 1, duration);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return target.DOLocalJump(endValue, 0f, 1, duration);
		}

		/// <summary>
		/// Both jump methods return a Tweener in this stub, where DOTween's DOJump and DOLocalJump
		/// return a Sequence.
		/// </summary>
		public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			return Jump(() => target.position, value => target.position = value, endValue, jumpPower, numJumps, duration);
		}

		public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			return Jump(() => target.localPosition, value => target.localPosition = value, endValue, jumpPower, numJumps, duration);
		}

		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return DOTween.Add(new Tweener(duration, () =>
			{
				float from = target.color.a;

				return progress =>
				{
					Color color = target.color;
					color.a = progress >= 1f ? endValue : from + (endValue - from) * progress;
					target.color = color;
				};
			}));
		}

		/// <summary>
		/// Moves linearly to the end while adding numJumps arcs of height jumpPower.
		/// </summary>
		static Tweener Jump(Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			return DOTween.Add(new Tweener(duration, () =>
			{
				Vector3 from = get();

				return progress =>
				{
					if (progress >= 1f)
					{
						set(endValue);
						return;
					}

					float arc = progress * numJumps % 1f;
					set(from + (endValue - from) * progress + Vector3.up * (jumpPower * 4f * arc * (1f - arc)));
				};
			}));
		}
	}
}
