// Stand-in for the Unity engine: cameras, canvases and screen/rect conversions (nothing is drawn).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public const string MainCameraTag = "MainCamera";

        private Rect? _pixelRect;

        public float fieldOfView { get; set; } = 60f;
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }

        public Rect pixelRect
        {
            get => _pixelRect ?? new Rect(0, 0, Screen.width, Screen.height);
            set => _pixelRect = value;
        }

        // enabled cameras on active objects
        public static Camera[] allCameras =>
            Object.FindObjectsOfType<Camera>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();

        public static Camera main => allCameras.FirstOrDefault(c => c.gameObject.tag == MainCameraTag);

        /// <summary>
        /// This stub draws nothing, while Unity's Render draws the camera's view into its target
        /// texture or the screen on the call.
        /// </summary>
        public void Render() { }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var r = pixelRect;
            var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = orthographic ? orthographicSize : p.z * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            if (Mathf.Approximately(halfH, 0)) halfH = 1e-5f;
            var halfW = halfH * (r.height > 0 ? r.width / r.height : 1f);
            return new Vector3(r.x + (p.x / halfW + 1) / 2 * r.width, r.y + (p.y / halfH + 1) / 2 * r.height, p.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var r = pixelRect;
            var nx = r.width > 0 ? (position.x - r.x) / r.width * 2 - 1 : 0;
            var ny = r.height > 0 ? (position.y - r.y) / r.height * 2 - 1 : 0;
            var aspect = r.height > 0 ? r.width / r.height : 1f;
            var rot = transform.rotation;
            if (orthographic)
            {
                var origin = transform.position + rot * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0);
                return new Ray(origin, rot * Vector3.forward);
            }
            var t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Ray(transform.position, rot * new Vector3(nx * t * aspect, ny * t, 1));
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public class CanvasRenderer : Component { }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    [System.Flags]
    public enum DrivenTransformProperties
    {
        None = 0, AnchoredPositionX = 2, AnchoredPositionY = 4, AnchorMinX = 64, AnchorMinY = 128,
        AnchorMaxX = 256, AnchorMaxY = 512, SizeDeltaX = 4096, SizeDeltaY = 8192
    }

    // Records which properties a layout controller drives; only the editor uses it.
    public struct DrivenRectTransformTracker
    {
        private List<RectTransform> _driven;

        public void Add(Object driver, RectTransform rectTransform, DrivenTransformProperties drivenProperties) =>
            (_driven ??= new List<RectTransform>()).Add(rectTransform);

        public void Clear() => _driven?.Clear();
    }

    public static class RectTransformUtility
    {
        // a null camera means a screen-space overlay canvas, whose world units are screen pixels
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) =>
            cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (cam == null)
                world = screenPoint;
            else
            {
                // intersect the camera ray with the rectangle's plane
                var ray = cam.ScreenPointToRay(screenPoint);
                var normal = rect.rotation * Vector3.forward;
                var denom = Vector3.Dot(normal, ray.direction);
                if (Mathf.Approximately(denom, 0)) return false;
                var t = Vector3.Dot(rect.position - ray.origin, normal) / denom;
                if (t < 0) return false;
                world = ray.GetPoint(t);
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var local) && rect.rect.Contains(local);

        /// <summary>
        /// The point comes back exactly as given; Unity snaps it to whole screen pixels when the
        /// canvas is pixel-perfect.
        /// </summary>
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) => point;
    }
}
