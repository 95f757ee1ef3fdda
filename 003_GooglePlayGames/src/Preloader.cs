/*
 * Runs a single static loading screen. UpdateMainIndicator creates it from the prefab on first
 * use, and Awake puts it on its own canvas. Show sets the progress and whether Start fills in a
 * hint. Progress is snapped up to fixed fill steps. Wait shows a full bar with the animation.
 * Close fills the bar, destroys the screen after 0.2 seconds and clears the static, and OnDestroy
 * releases the canvas.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Preloader : MonoBehaviour
{
	[SerializeField]
	protected Image Gems;

	[SerializeField]
	protected Transform PreloaderWrapper;

	[SerializeField]
	protected Image PreloaderAnimation;

	[SerializeField]
	protected Text HintText;

	private static Preloader _preloader;

	private GameObject _canvasGameObject;

	private string _hint;

	/// <summary>
	/// Fill steps; progress is raised to the first step strictly above it.
	/// </summary>
	private readonly float[] _discreteValues = new float[11]
	{
		0f,
		0.09f,
		0.189f,
		0.288f,
		0.387f,
		0.495f,
		0.585f,
		0.675f,
		0.792f,
		0.9f,
		1f
	};

	private bool _needShowGraphic = true;

	public void Awake()
	{
		Canvas canvas = CanvasFactory.GenerateCanvas(ECanvasType.ScenePreloader);
		_canvasGameObject = canvas.gameObject;
		// Passing false keeps local layout values instead of the world position.
		base.transform.SetParent(canvas.transform, false);
		base.transform.SetAsLastSibling();
		RectTransform rectTransform = (RectTransform)base.transform;
		// Zero offsets make the rect match its anchors exactly.
		rectTransform.offsetMin = Vector2.zero;
		rectTransform.offsetMax = Vector2.zero;
	}

	public void Start()
	{
		if (_needShowGraphic)
		{
			string text;
			if (_hint != null)
			{
				text = ResourceStrings.GetString(_hint);
			}
			else
			{
				float num = UnityEngine.Random.Range(0f, 1f);
				// If the account still needs linking, a roll of 0.5 or more shows the link-account
				// hint; otherwise the preloader hint is used.
				text = ((!DependencyContainer.GetContainer().Resolve<IUserData>().UserInfo.NeedAddLinkToAccounts || !(num >= 0.5f)) ? ResourceStrings.GetPreloaderHint() : ResourceStrings.GetString("gui.static_hints.needlinkaccount"));
			}
			HintText.text = text;
			PreloaderWrapper.gameObject.SetActive(true);
			HintText.gameObject.SetActive(true);
		}
	}

	private float CalculateFillAmmount(float progress)
	{
		// Zero or negative progress gives 0. Otherwise 0.3 gives 0.387, 0.09 gives 0.189 because
		// the comparison is strict, and anything at or above 0.9 gives 1.
		if (progress > 0f)
		{
			float num = progress;
			float[] discreteValues = _discreteValues;
			foreach (float num2 in discreteValues)
			{
				if (num < num2)
				{
					return num2;
				}
			}
			return 1f;
		}
		return 0f;
	}

	private void InternalUpdateMainIndicator(float progress)
	{
		Gems.fillAmount = CalculateFillAmmount(progress);
	}

	private void WaitForLocationInitializated()
	{
		Gems.fillAmount = 1f;
		PreloaderWrapper.gameObject.SetActive(true);
		PreloaderAnimation.gameObject.SetActive(true);
	}

	public void OnDestroy()
	{
		CanvasFactory.ReleaseCanvas(ECanvasType.ScenePreloader, _canvasGameObject);
	}

	private static Preloader CreatePreloader()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(VisualPrefabsHolder.Instance.ScenePreloaderPrefab);
		return gameObject.GetComponent<Preloader>();
	}

	public static void Show(bool isNewScene, float initialProgress, string hint = null)
	{
		UpdateMainIndicator(initialProgress);
		// The instance exists here because UpdateMainIndicator creates it. These fields only
		// matter if Start has not yet run, so on a preloader that is already showing they have no
		// effect.
		_preloader._needShowGraphic = isNewScene;
		_preloader._hint = hint;
	}

	public static void UpdateMainIndicator(float progress)
	{
		if (_preloader == null)
		{
			_preloader = CreatePreloader();
		}
		_preloader.InternalUpdateMainIndicator(progress);
	}

	public static void Wait()
	{
		if (_preloader != null)
		{
			_preloader.WaitForLocationInitializated();
		}
	}

	public static void Close()
	{
		if (_preloader != null)
		{
			_preloader.InternalUpdateMainIndicator(1f);
			// The 0.2-second delay lets the full bar be seen. The static is cleared at once, so
			// the next Show builds a new preloader even while this one is still on screen.
			UnityEngine.Object.Destroy(_preloader.gameObject, 0.2f);
		}
		_preloader = null;
	}
}
