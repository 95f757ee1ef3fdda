// Stand-in for DOTween's ShortcutExtensions on Transform and Camera.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		private static readonly System.Random Random = new System.Random();

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 start = Vector3.zero;
			return new Tweener(duration, target, () => start = target.position,
				t => target.position = Vector3.Lerp(start, endValue, t));
		}

		/// <summary>
		/// LocalAxisAdd: the angles are added to the local rotation.
		/// </summary>
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			Quaternion start = Quaternion.identity;
			return new Tweener(duration, target, () => start = target.localRotation,
				t => target.localRotation = start * Quaternion.Euler(endValue * t));
		}

		/// <summary>
		/// Catmull-Rom curve from the current position through the points, one equal share of time per segment.
		/// </summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode)
		{
			Vector3[] points = path;
			return new Tweener(duration, target, () =>
			{
				if (path.Length == 0 || target.position != path[0])
				{
					points = new Vector3[path.Length + 1];
					points[0] = target.position;
					path.CopyTo(points, 1);
				}
			}, t => target.position = CatmullRom(points, t));
		}

		/// <summary>
		/// Random offsets within strength that fade out; the camera ends where it started.
		/// </summary>
		public static Tweener DOShakePosition(this Camera target, float duration, Vector3 strength)
		{
			Transform transform = target.transform;
			Vector3 start = Vector3.zero;
			return new Tweener(duration, target, () => start = transform.position, t =>
			{
				float fade = 1f - t;
				transform.position = start + new Vector3(Shake(strength.x), Shake(strength.y), Shake(strength.z)) * fade;
			});
		}

		private static float Shake(float strength)
		{
			return (float) (Random.NextDouble() * 2 - 1) * strength;
		}

		private static Vector3 CatmullRom(Vector3[] p, float t)
		{
			if (p.Length == 1)
			{
				return p[0];
			}
			float u = t * (p.Length - 1);
			int i = Math.Min((int) u, p.Length - 2);
			float s = u - i;
			Vector3 p0 = p[Math.Max(i - 1, 0)], p1 = p[i], p2 = p[i + 1], p3 = p[Math.Min(i + 2, p.Length - 1)];
			return 0.5f * (2f * p1 + (p2 - p0) * s + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (s * s) + (3f * p1 - p0 - 3f * p2 + p3) * (s * s * s));
		}
	}
}
