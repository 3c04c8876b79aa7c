// Stand-in for DOTween (DG.Tweening): tweens played one after another, each with its own delay.
using System.Collections.Generic;

namespace DG.Tweening
{
	public class Sequence : Tween
	{
		readonly List<Tween> tweens = new List<Tween>();

		int current;

		internal Sequence()
		{ }

		public Sequence Append(Tween tween)
		{
			tween.nested = true;
			tweens.Add(tween);
			return this;
		}

		protected override float Play(float deltaTime)
		{
			for (; current < tweens.Count; current++)
			{
				deltaTime = tweens[current].Advance(deltaTime);
				if (deltaTime < 0f) return -1f;
			}

			return deltaTime;
		}

		protected override void Rewind()
		{
			current = 0;

			for (int i = tweens.Count - 1; i >= 0; i--)
			{
				tweens[i].Restart();
			}
		}
	}
}
