// Stand-in for DOTween's DOVirtual: a callback after a delay.
namespace DG.Tweening
{
	public static class DOVirtual
	{
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			var tween = new Tweener(delay, null, null, null) { ignoreTimeScale = ignoreTimeScale };
			return tween.OnComplete(callback);
		}
	}
}
