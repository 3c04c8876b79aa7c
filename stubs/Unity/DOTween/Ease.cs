// Stand-in for DOTween (DG.Tweening): the easing curves the game uses.
namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		InSine,
		OutSine
	}
}
