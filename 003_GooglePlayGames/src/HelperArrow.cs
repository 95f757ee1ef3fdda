/*
 * Shows one tutorial pointer arrow at a time, held in a static field. Show destroys any previous
 * arrow, instantiates the prefab, sets its type and calls Initialize, which subscribes to camera
 * moves for 3D types, places the arrow and rotates it by the type's angle. Plain 2D arrows are
 * reparented under a UI element at a fixed anchored offset. Own-canvas and 3D arrows wait for a
 * canvas from CanvasFactory, move into it and are placed in screen coordinates. 3D arrows project
 * a world point through the main camera, again on every camera move. Hiding unsubscribes, destroys
 * the object and clears the static; OnDestroy releases the canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelperArrow : MonoBehaviour
{
	/// <summary>
	/// The arrow currently shown. Show replaces it, InternalHide and Hide clear it, and
	/// OnCameraPositionChanged repositions only while it is set.
	/// </summary>
	private static HelperArrow _arrow;

	/// <summary>
	/// Set by Show before Initialize runs, and read by every placement switch and by the rotation.
	/// </summary>
	private EHelperArrowType _currentType;
	private Transform _transform;
	private GameObject _gameObject;
	/// <summary>
	/// Assigned only when CanvasFactory delivers a canvas for 3D and own-canvas types; it stays
	/// null for plain 2D arrows, so OnDestroy releases nothing for them.
	/// </summary>
	private Canvas _arrowCanvas;
	/// <summary>
	/// Cached once in Awake; if it is null, 3D placement does nothing and the arrow stays inactive.
	/// </summary>
	private Camera _mainCamera;

	[SerializeField]
	protected Image ArrowImage;

	/// <summary>
	/// Awake runs inside Instantiate in Show, before the type is set and Initialize is called, so
	/// these references are ready by then. The object starts inactive and becomes visible only when
	/// a placement method activates it.
	/// </summary>
	protected void Awake()
	{
		_transform = transform;
		_gameObject = gameObject;
		_gameObject.SetActive(false);

		_mainCamera = Camera.main;
	}

	public void OnDestroy()
	{
		if (_arrowCanvas != null)
		{
			CanvasFactory.ReleaseCanvas(ECanvasType.HelperArrow, _arrowCanvas.gameObject);
		}
	}

	/// <summary>
	/// Rotation is set as local rotation; the later SetParent calls pass false, which keeps local
	/// values, so the angle survives reparenting even when the canvas arrives after this method
	/// returns.
	/// </summary>
	private void Initialize()
	{
		AddCameraPositionListeners();
		SetArrowPosition();
		_transform.localRotation = Quaternion.Euler(0, 0, _currentType.Angle());
	}

	/// <summary>
	/// Callback from GenerateCanvasDelayed. The _transform check uses Unity's null comparison, so
	/// an arrow destroyed before the canvas arrived is not reparented or positioned.
	/// </summary>
	private void OnCanvasGenerated(Canvas canvas, EHelperArrowPositionType positionType)
	{
		_arrowCanvas = canvas;
		if (_transform != null)
		{
			_transform.SetParent(_arrowCanvas.transform, false);
			if (positionType == EHelperArrowPositionType.Arrow_3D)
				SetArrowPositionFor3D();
			else
				SetArrowPositionFor2DOwnCanvas();
		}		
	}

	private void SetArrowPosition()
	{
		// Plain 2D placement happens right away; the other two cases defer placement until the
		// canvas callback. Any other position type matches no case and leaves the arrow inactive.
		switch (_currentType.GetPositionType())
		{
			case EHelperArrowPositionType.Arrow_3D:
				CanvasFactory.GenerateCanvasDelayed(
					 ECanvasType.HelperArrow, 
					 (canvas) => OnCanvasGenerated(canvas, EHelperArrowPositionType.Arrow_3D));
				break;
			case EHelperArrowPositionType.Arrow_2D_OwnCanvas:
				CanvasFactory.GenerateCanvasDelayed(
					 ECanvasType.TutorialHigh, 
					 (canvas) => OnCanvasGenerated(canvas, EHelperArrowPositionType.Arrow_2D_OwnCanvas));
				break;
			case EHelperArrowPositionType.Arrow_2D:
				SetArrowPositionFor2D();
				break;
		}		
	}

	/// <summary>
	/// Reads the target's world corners in Unity's order (bottom-left, top-left, top-right,
	/// bottom-right) and converts them to screen points with a null camera, then writes that screen
	/// point to the arrow's position. If the target is not found, the arrow is still activated
	/// where it is.
	/// </summary>
	private void SetArrowPositionFor2DOwnCanvas()
	{
		var rectTransform = (RectTransform)_transform;
		switch (_currentType)
		{
			case EHelperArrowType.LoveArrowsForwardButton:
				var forwardButton = TutorialManager.GetQuestForwardButton(1001);
				if (forwardButton != null)
				{
					var buttonTransform = (RectTransform) forwardButton.transform;
					var corners = new Vector3[4];
					buttonTransform.GetWorldCorners(corners);
					var bottomLeftScreen = RectTransformUtility.WorldToScreenPoint(null, corners[0]);
					var topLeftScreen = RectTransformUtility.WorldToScreenPoint(null, corners[1]);
					// Vertical midpoint of the left edge, e.g. bottom y 100 and top y 160 give 100
					// + 60/2 = 130.
					var buttonMiddle = bottomLeftScreen.y + (topLeftScreen.y - bottomLeftScreen.y)/2;
					rectTransform.position = new Vector3(bottomLeftScreen.x, buttonMiddle, 0);
				}
				break;
			case EHelperArrowType.Amulet:
				var amulet = TutorialManager.GetAmulet();
				if (amulet != null)
				{
					var amuletTransform = (RectTransform) amulet.transform;
					var corners = new Vector3[4];
					amuletTransform.GetWorldCorners(corners);
					var bottomLeftScreen = RectTransformUtility.WorldToScreenPoint(null, corners[0]);
					var topLeftScreen = RectTransformUtility.WorldToScreenPoint(null, corners[1]);
					// One third of the way up, e.g. y 100..160 gives 120.
					var buttonMiddle = bottomLeftScreen.y + (topLeftScreen.y - bottomLeftScreen.y) / 3;
					// corners[3] is the bottom-right corner; only its x is used, as the right
					// edge.
					var topRightScreen = RectTransformUtility.WorldToScreenPoint(null, corners[3]);
					// One third of the way across, e.g. x 200..500 gives 200 + 300/3 = 300.
					var horisontalDirection = bottomLeftScreen.x + (topRightScreen.x - bottomLeftScreen.x) / 3;
					rectTransform.position = new Vector3(horisontalDirection, buttonMiddle, 0);
				}
				break;
			case EHelperArrowType.SkillsTabButton:
				var skillsTab = TutorialManager.FindSkillsTabButton();
				if (skillsTab != null)
				{
					var skillsTabTransform = (RectTransform)skillsTab.transform;
					var corners = new Vector3[4];
					skillsTabTransform.GetWorldCorners(corners);
					var bottomLeftScreen = RectTransformUtility.WorldToScreenPoint(null, corners[0]);
					var topLeftScreen = RectTransformUtility.WorldToScreenPoint(null, corners[1]);
					var buttonMiddle = bottomLeftScreen.y + (topLeftScreen.y - bottomLeftScreen.y) / 3;
					var topRightScreen = RectTransformUtility.WorldToScreenPoint(null, corners[3]);
					var horisontalDirection = bottomLeftScreen.x + (topRightScreen.x - bottomLeftScreen.x) / 3;
					rectTransform.position = new Vector3(horisontalDirection, buttonMiddle, 0);
				}
				break;
		}
		_gameObject.SetActive(true);
	}

	/// <summary>
	/// The GameObject and MonoBehaviour overloads check the target with Unity's null rules and
	/// forward its transform. A null target logs an error and calls InternalHide, which destroys
	/// the arrow and clears the static.
	/// </summary>
	private void Set2DParent(GameObject parent, float x, float y)
	{
		if (parent != null)
		{
			Set2DParent(parent.transform, x, y);
		}
		else
		{
			Debug.LogError("Parent for Set2DParent is null");
			InternalHide();
		}
	}

	private void Set2DParent(MonoBehaviour parent, float x, float y)
	{
		if (parent != null)
		{
			Set2DParent(parent.transform, x, y);
		}
		else
		{
			Debug.LogError("Parent for Set2DParent is null");
			InternalHide();
		}
	}

	private void Set2DParent(Transform parentTransform, float x, float y)
	{
		// The cast requires the arrow prefab's root to carry a RectTransform.
		var rectTransform = (RectTransform) _transform;
		rectTransform.SetParent(parentTransform.transform, false);
		// The offset is measured from the target's anchor in its own local units, e.g. (0, 70)
		// places the arrow 70 units above it.
		rectTransform.anchoredPosition = new Vector2(x, y);
	}

	/// <summary>
	/// Each type picks its target and an offset from it. Unknown types log a warning, and a missing
	/// ScoutingDialog leaves the arrow unparented; in both cases the arrow is still activated
	/// below.
	/// </summary>
	private void SetArrowPositionFor2D()
	{
		switch (_currentType)
		{
			case EHelperArrowType.AttackButton:
				var attackButton = DependencyContainer.GetContainer().Resolve<AttackButton>("AttackButton");
				Set2DParent(attackButton, 0, 70);
				break;
			case EHelperArrowType.EndPhaseButton:
				var endPhaseButton = TutorialManager.GetPhaseCompleteButton();
				Set2DParent(endPhaseButton, -5, 70);
				break;
			case EHelperArrowType.Npc:
				var npcInBottomPanel = TutorialManager.GetBottomPanelButton(EObjectType.Npc);
				Set2DParent(npcInBottomPanel, 0, 70);
				break;
			case EHelperArrowType.ZairaFace:
				var zairanFace = TutorialManager.GetFace(1001);
				Set2DParent(zairanFace, -40, 0);
				break;
			case EHelperArrowType.LocationExitButton:
				var locationExitButton = TutorialManager.GetLocationExitButton();
				Set2DParent(locationExitButton, -5, 70);
				break;
			case EHelperArrowType.Inventory:
				var inventoryButton = TutorialManager.GetInventoryMenuButton();
				Set2DParent(inventoryButton, 31, 31);
				break;
			case EHelperArrowType.PutOnThingButton:
				var putOnButton = TutorialManager.GetPutOnThingButton();
				Set2DParent(putOnButton, -310, 0);
				break;
			case EHelperArrowType.TorvaldFace:
				var torvaldFace = TutorialManager.GetFace(1000);
				Set2DParent(torvaldFace, -40, 0);
				break;
			case EHelperArrowType.ScoutingDialogAttackButton:
				if (ScoutingDialog.CurrentInstance != null)
					Set2DParent(ScoutingDialog.CurrentInstance.GetAttackButton(), -200, 0);
				break;
			case EHelperArrowType.RepairAllThings:
				var repairButton = TutorialManager.GetBottomPanelButton(EObjectType.RepairAllThings);
				Set2DParent(repairButton, 0, 70);
				break;
			case EHelperArrowType.DodgesButton:
				var dodgesButton = TutorialManager.GetDodgesButton();
				Set2DParent(dodgesButton, 0, 70);
				break;
			case EHelperArrowType.BreakDodge:
				var breakDodgeButton = TutorialManager.GetBreakDodgeButton();
				Set2DParent(breakDodgeButton, 50, 0);
				break;
			case EHelperArrowType.ConfirmDialogButtonConfirm:
				var confirmDialogConfirmButton = TutorialManager.GetConfirmActionDialogConfirmButton();
				Set2DParent(confirmDialogConfirmButton, 0, 70);
				break;
			case EHelperArrowType.ClassSkills:
				var skills = TutorialManager.FindClassSkillsPanel();
				Set2DParent(skills, 0, 50);
				break;
			default:
				Debug.LogWarning(string.Format("{0} not found in SetArrowPositionFor2D", _currentType));
				break;
		}
		_gameObject.SetActive(true);
	}

	/// <summary>
	/// Works out a world point for the current type and converts it to screen space. It is called
	/// once when the canvas arrives and again on every camera move.
	/// </summary>
	private void SetArrowPositionFor3D()
	{
		if (_mainCamera != null)
		{
			var position = new Vector3();
			switch (_currentType)
			{
				case EHelperArrowType.TargetCell:
					var targetCell = OffsetCoord.createByServerCoords((int)TutorialManager.TargetCellHex.x, (int)TutorialManager.TargetCellHex.y);
					position = HexUtils.offsetToPixelInWordSpace(CombatLocationView.Instance.HexGrid.transform, targetCell);
					break;
				case EHelperArrowType.TargetFighter:
					var targetCharacter = TutorialManager.GetTargetCharacter();
					var charTransform = targetCharacter.position;
					var charCollider = targetCharacter.CharacterCollider;
					// A CapsuleCollider direction of 1 means the Y axis. An upright capsule uses a
					// quarter of its height, any other uses its radius, plus the centre offset;
					// e.g. height 2 and centre y 1 give 0.5 + 1 = 1.5, so the point is the
					// character's position + (0.5, 1.5, 0).
					var height = (charCollider.direction == 1) ? charCollider.height / 4f : charCollider.radius;
					height += charCollider.center.y;
					position = charTransform + new Vector3(0.5f, height, 0);
					break;
				case EHelperArrowType.BlackSmith_3D:
					var blacksmith = GameObject.Find("blacksmith");
					position = blacksmith.transform.position + new Vector3(-1, 1.5f, 0);
					break;
				case EHelperArrowType.MagicTower_3D:
					var magicTower = GameObject.Find("magic_tower");
					position = magicTower.transform.position + new Vector3(1, 1, 0);
					break;
				case EHelperArrowType.UndergroundGate_3D:
					var undergroundGate = GameObject.Find("undergroundGate_l");
					position = undergroundGate.transform.position + new Vector3(0.5f, -0.5f, 0);
					break;
				case EHelperArrowType.UndergroundSkeleton_3D:
					var undergroundSkeleton = TutorialManager.GetUndergroundSceletonTransform();
					position = undergroundSkeleton.position + new Vector3(0.5f, 2.2f, 0);
					break;
				case EHelperArrowType.UndergroundExit_3D:
					var undergroundExit = TutorialManager.GetUndergroundExitTransform();
					position = undergroundExit.position;
					break;
				default:
					Debug.LogWarning(string.Format("{0} not found in SetArrowPositionFor3D", _currentType));
					break;
			}

			// WorldToScreenPoint returns pixel x and y, with z as the distance from the camera.
			// The value is written straight to the arrow's position.
			_transform.position = _mainCamera.WorldToScreenPoint(position);
			_gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The camera comes from DependencyContainer in the combat location and from a scene search
	/// elsewhere. RemoveCameraPositionListeners repeats the same lookup so that it unsubscribes
	/// from the same instance.
	/// </summary>
	private void AddCameraPositionListeners()
	{
		if (_currentType.GetPositionType() == EHelperArrowPositionType.Arrow_3D)
		{
			var cameraControl = SceneWorkFlow.IsCurrentScene(EUnityScene.CombatLocation)
				? DependencyContainer.GetContainer().Resolve<CameraControl>()
				: FindObjectOfType<CameraControl>();
			if (cameraControl != null)
			{
				cameraControl.CameraPositionChangedEvent += OnCameraPositionChanged;
			}
		}
	}

	private void RemoveCameraPositionListeners()
	{
		if (_currentType.GetPositionType() == EHelperArrowPositionType.Arrow_3D)
		{
			var cameraControl = SceneWorkFlow.IsCurrentScene(EUnityScene.CombatLocation)
				? DependencyContainer.GetContainer().Resolve<CameraControl>()
				: FindObjectOfType<CameraControl>();
			if (cameraControl != null)
			{
				cameraControl.CameraPositionChangedEvent -= OnCameraPositionChanged;
			}
		}
	}

	/// <summary>
	/// Unsubscribes before destroying so that camera moves no longer reach this arrow. Unity defers
	/// Destroy to the end of the frame, and OnDestroy then returns the canvas.
	/// </summary>
	private void InternalHide()
	{
		RemoveCameraPositionListeners();
		if (_gameObject != null)
		{
			Destroy(_gameObject);
		}
		_arrow = null;
	}

	#region Events

	/// <summary>
	/// Checks the static arrow rather than this instance.
	/// </summary>
	private void OnCameraPositionChanged()
	{
		if (_arrow != null)
		{
			SetArrowPositionFor3D();			
		}
	}

	#endregion

	/// <summary>
	/// Any existing arrow is removed first. Instantiate runs Awake, and the type must be assigned
	/// before Initialize because every placement step reads it.
	/// </summary>
	public static void Show(EHelperArrowType type) 
	{
		if (_arrow != null)
		{
			_arrow.InternalHide();
		}

		var helperArrowPrefab = VisualPrefabsHolder.Instance.HelpArrowPrefab;
		var helperArrowGameObject = Instantiate(helperArrowPrefab);
		_arrow = helperArrowGameObject.GetComponent<HelperArrow>();
		_arrow._currentType = type;
		_arrow.Initialize();
	}

	/// <summary>
	/// Does nothing when no arrow is shown.
	/// </summary>
	public static void Hide()
	{
		if (_arrow != null)
		{
			_arrow.InternalHide();
			_arrow = null;
		}
	}
}
