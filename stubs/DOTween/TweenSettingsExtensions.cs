// Stand-in for DOTween's TweenSettingsExtensions: SetEase, OnStart, OnComplete.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		/// <summary>
		/// Tweens here always run linearly.
		/// </summary>
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			return t;
		}

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onStart = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
