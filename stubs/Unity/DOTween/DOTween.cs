// Stand-in for DOTween (DG.Tweening): keeps the playing tweens and advances them every frame by
// the engine's scaled Time.deltaTime, from a behaviour on a hidden GameObject made on first use.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();

		static DOTweenComponent runner;

		public static Sequence Sequence()
		{
			return Add(new Sequence());
		}

		internal static T Add<T>(T tween) where T : Tween
		{
			if (!runner)
			{
				runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
			}

			tweens.Add(tween);
			return tween;
		}

		internal static void Update(float deltaTime)
		{
			foreach (Tween tween in tweens.ToArray())
			{
				if (!tween.nested)
				{
					tween.Advance(deltaTime);
				}
			}

			tweens.RemoveAll(tween => tween.killed || tween.nested || (tween.complete && tween.autoKill));
		}
	}
}
