// Stand-in for DOTween (DG.Tweening): the behaviour that advances the tweens each frame. When the
// scene is unloaded it goes, and the tweens with it.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			DOTween.Update(Time.deltaTime);
		}

		void OnDestroy()
		{
			DOTween.tweens.Clear();
		}
	}
}
