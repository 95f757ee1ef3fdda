/*
 * Drives the player's figure on the global map from server messages: it places and dresses the
 * character, animates moves along the transitions the server sends, and works out vertex states.
 * Vertices and Edges are filled in by the load controller before Init runs. Init wires tap
 * listeners on each vertex object and creates the character; its first game-object change parents
 * it under a container that carries the spline mover. A tap sends a move request, the reply builds
 * a waypoint path, and when the mover finishes, OnAction sends the action request. Wear changes
 * collect in a slot dictionary and reach the wear engine only once the character object exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Transport.Messages.Common;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Responses.User.Inventory;
using Transport.Messages.Responses.Things.Actions;
using SWS;
using Transport.Messages.Responses.Newmap;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityDI;
using Object = UnityEngine.Object;

public class GlobalMapController : IController, IDependent
{
    /// <summary>
    /// Injected wear engine; the player character is added to it in Init and removed in OnDestroy,
    /// and UpdateWear sends it the collected slots.
    /// </summary>
    [Dependency]
    public CharacterWearEngine Engine { get; set; }

    /// <summary>
    /// Assigned by the load controller and indexed by vertex id, because server positions and
    /// transition endpoints are used directly as indices; entries may be null.
    /// </summary>
    public GlobalMapVertex[] Vertices { get; set; }
    /// <summary>
    /// Adjacency matrix over the same indices; a non-null Edges[a, b] lets CheckVertex walk from a
    /// to b.
    /// </summary>
    public Edge[,] Edges { get; set; }

    /// <summary>
    /// Id of the vertex the character stands on, set by the position response and by OnAction when
    /// a path ends.
    /// </summary>
    private int _currentPosition;
    /// <summary>
    /// Final vertex of the current path, taken from the last transition in OnBeginMoveResponse;
    /// null until the first move.
    /// </summary>
    private GlobalMapVertex _target;
    private PlayerCharacter _character;
    /// <summary>
    /// Set on the first GameObjectChanged; until then UpdateWear only records slots.
    /// </summary>
    private bool _gameObjectInitialized;
    /// <summary>
    /// Guards the one-time vertex state pass in OnGlobalPositionResponse; later position messages
    /// only move the character and refresh completion bits.
    /// </summary>
    private bool _mapInitialized;

    private PathManager _pathManager;
    private splineMove _mover;
    private GameObject _characterContainer;
    /// <summary>
    /// Currently worn visual items keyed by slot id, so each slot holds at most one item.
    /// </summary>
    private readonly Dictionary<int, InventorySlotMessage> _inventory = new Dictionary<int, InventorySlotMessage>();
    /// <summary>
    /// Camera position captured in Init; its y is the height and its z the offset whenever the
    /// camera is aimed at the character.
    /// </summary>
    private Vector3 _defaultCameraPos;
    private Vector3 _screenCenter;
    private GameObject _transportAsset;
    /// <summary>
    /// Completion flags per vertex index, replaced on every position response and read by
    /// CheckVertex.
    /// </summary>
    private readonly BitArray _completedVertices = new BitArray();
    private Transform _horseTransform;
    /// <summary>
    /// True from the start of a path until it ends or the server returns a same-vertex transition.
    /// </summary>
    private bool _characterMoving;
    private ShadowMover _shadow;

    /// <summary>
    /// Raised before a move request; all subscribers share one data object, and IsValid is read
    /// after they have all run.
    /// </summary>
    public event Action<MoveValidationData> MoveValidationEvent;

    /// <summary>
    /// Registers the server handlers and builds the container that carries the character, its
    /// shadow and any mount. The mover uses TimeValue.time, so its speed field is read as a
    /// duration (see OnBeginMoveResponse). Path completion leads to OnAction, and each waypoint
    /// refreshes the center button.
    /// </summary>
    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener(428, OnGlobalPositionResponse);
        NetworkConnection.Instance.AddMessageListener(427, OnBeginMoveResponse);
        NetworkConnection.Instance.AddMessageListener(412, OnInventoryWear);
        NetworkConnection.Instance.AddMessageListener(416, OnThingActionContentResponseHandler);
        NetworkConnection.Instance.AddMessageListener(430, OnScoutingResponse);
        NetworkConnection.Instance.AddMessageListener(437, OnTransportResponse);

        _characterContainer = new GameObject("CharacterContainer");
        _pathManager = _characterContainer.AddComponent<PathManager>();
        _mover = _characterContainer.AddComponent<splineMove>();
        _mover.pathContainer = _pathManager;
        _mover.timeValue = splineMove.TimeValue.time;
        _mover.pathMode = PathMode.Full3D;
        _mover.lockPosition = AxisConstraint.Y;
        _mover.PathCompletedEvent += OnAction;
        _mover.WaypointCompletedEvent += OnWaypointCompleted;

        // Half the canvas size is the screen center used to clip the center button's line; a
        // 1080x1920 canvas gives (540, 960).
        var canvasRect = ((RectTransform)GlobalMapLocationView.Instance.MainCanvas.transform).rect;
        _screenCenter = new Vector3(canvasRect.width/2, canvasRect.height/2);

        var center = GlobalMapLocationView.Instance.CenterButton.GetComponent<Button>();
        center.onClick.AddListener(OnCenterClick);      
    }

    /// <summary>
    /// The text value names the mount asset under /bots/, which is loaded at high priority.
    /// </summary>
    private void OnTransportResponse(object msg)
    {
        var res = ((TextMessage) msg).Value;
        IList<AssetData> assets = new List<AssetData>();
        assets.Add(new AssetData("/bots/" + res, AssetData.EAssetType.Horse));
        AssetLoader.Instance.LoadAssets(assets, EPriority.HIGH, TransportAssetLoaded);
    }

    /// <summary>
    /// Mounts the character. The horse is placed at the container and parented to it, the shadow
    /// moves to the container, and the character is seated on the horse's saddle child, turned -90
    /// degrees about Y. Nothing happens if loading produced no assets.
    /// </summary>
    private void TransportAssetLoaded(AssetLoadResults results)
    {
        if (!results.IsEmpty())
        {
            Transform charTransform = _characterContainer.transform;

            _transportAsset = (GameObject)results.Assets[0].MainAsset;
            _horseTransform = ((GameObject)Object.Instantiate(_transportAsset)).transform;

            _horseTransform.position = _characterContainer.transform.position;
            _horseTransform.SetParent(charTransform, true);
            MoveCharacterShadow(_character);

            var saddle = Unity3DHelper.FindInChild(_horseTransform.gameObject, "saddle").transform;
            _character.position = saddle.position;
            _character.SetParent(saddle, true);
            _character.localRotation = Quaternion.Euler(0.0f, -90.0f, 0.0f);

            // The animator may be absent here; the saddle trigger is applied again in
            // OnCharacterGameObjectChanged.
            if (_character.CharacterAnimator != null)
            {
                _character.CharacterAnimator.SetTrigger("is_saddle");
            }
        }
    }

    public Vector3 DefaultCameraPos { get { return _defaultCameraPos; } }

    /// <summary>
    /// Tweens the camera over one second to the character's x, keeping the default height and
    /// adding the default z offset to the character's z; the button hides when the tween starts.
    /// </summary>
    private void OnCenterClick()
    {
        var camera = Camera.main;
        if (camera != null)
        {
            var charPos = _characterContainer.transform.position;
            camera.transform.DOMove(new Vector3(charPos.x, _defaultCameraPos.y, _defaultCameraPos.z + charPos.z), 1.0f).OnStart(() =>
                {
                    GlobalMapLocationView.Instance.CenterButton.SetActive(false);
                });
        }
    }

    /// <summary>
    /// Removes the six handlers added in OnInjected and takes the character out of the wear engine.
    /// </summary>
    public void OnDestroy()
    {
        NetworkConnection.Instance.RemoveMessageListener(428, OnGlobalPositionResponse);
        NetworkConnection.Instance.RemoveMessageListener(427, OnBeginMoveResponse);
        NetworkConnection.Instance.RemoveMessageListener(412, OnInventoryWear);
        NetworkConnection.Instance.RemoveMessageListener(416, OnThingActionContentResponseHandler);
        NetworkConnection.Instance.RemoveMessageListener(430, OnScoutingResponse);
        NetworkConnection.Instance.RemoveMessageListener(437, OnTransportResponse);

        Engine.RemoveCharacter(_character);
    }

    public bool IsMoving()
    {
        return _characterMoving;
    }

    /// <summary>
    /// Shows the center button only when the character is off screen or within 50 pixels of the top
    /// edge. The projection is taken with the camera switched to orthographic, and the camera is
    /// switched back straight after.
    /// </summary>
    public void OnCameraPositionChanged()
    {
        var camera = Camera.main;
        if (camera == null)
        {
            return;
        }

        camera.orthographic = true;
        var screenPoint = camera.WorldToScreenPoint(_characterContainer.transform.position);
        camera.orthographic = false;
        var activate = screenPoint.x < 0 || screenPoint.y < 0 || screenPoint.x > Screen.width ||
                   screenPoint.y > Screen.height - 50;

        var centerButton = GlobalMapLocationView.Instance.CenterButton;
        centerButton.SetActive(activate);

        // The line from the character's screen point to the screen center is clipped against the
        // move-space rect, offset from the center. The button goes to the intersection and is
        // rotated by the returned angle, so it sits on that area's edge in the character's
        // direction.
        if (activate)
        {
            var rect = GlobalMapLocationView.Instance.CenterButtonMoveSpace.rect;
            var screenRect = new Rect(_screenCenter.x + rect.xMin, _screenCenter.y + rect.yMin, rect.width,
                rect.height);
            var res = CohenSutherland.CohenSutherlandLineClip(screenRect, screenPoint, _screenCenter);
            var buttonTransform = centerButton.transform;
            buttonTransform.position = res.intersectionPoint;
            var rot = buttonTransform.rotation;
            rot.eulerAngles = new Vector3(0, 0, res.angle);
            buttonTransform.rotation = rot;
        }
    }

    private void OnScoutingResponse(object msg)
    {
        var res = (ScoutingResponseMessage) msg;

        var par = new ScoutingDialogParams(ScoutingDialogParams.ShowDialogType.Attack)
        {
            monsters = res.Monsters,
            rating = res.Rating,
            exp = res.Exp,
            cash = res.Cash,
            opponent = res.Opponent
        };

        var dialog = DialogFactory.ShowScoutingDialog(par);
        // Declared first so the lambda can refer to itself; it unsubscribes on the first attack,
        // so one dialog sends at most one combat request.
        Action handler = null;
        handler = () =>
                  {
                      dialog.AttackEvent -= handler;
                      NetworkConnection.Instance.SendRequest(new GlobalMapCombatRequest());
                  };
        dialog.AttackEvent += handler;
    }

    /// <summary>
    /// Applies equip changes to visual slots only: a dressed change sets the slot's entry and an
    /// undressed one removes it. The wear engine is called once after the loop, and only if some
    /// visual slot changed.
    /// </summary>
    private void OnThingActionContentResponseHandler(object msg)
    {
        ThingContextActionResponseMessage response = (ThingContextActionResponseMessage) msg;
        if (response.Success && response.ChangesInSlots != null)
        {
            bool needUpdate = false;
            foreach (ChangesInSlotsMessage changesInSlot in response.ChangesInSlots)
            {
                // The slot id is narrowed to a byte before the cast to the slot type.
                if (ESlots.IsVisualSlot((ESlots.SlotType) ((byte) changesInSlot.SlotId)))
                {
                    needUpdate = true;
                    if (changesInSlot.IsDressed)
                    {
                        InventorySlotMessage inventorySlotMessage = new InventorySlotMessage()
                        {
                            ImageSkin = changesInSlot.Skin,
                            InventoryId = changesInSlot.InventoryId,
                            SlotId = changesInSlot.SlotId,
                            Subtype = changesInSlot.SubType
                        };
                        _inventory[changesInSlot.SlotId] = inventorySlotMessage;
                    } else
                    {
                        _inventory.Remove(changesInSlot.SlotId);
                    }
                }
            }
            if (needUpdate)
            {
                UpdateWear();
            }
        }
    }

    private void OnWaypointCompleted()
    {
        OnCameraPositionChanged();
    }

    /// <summary>
    /// Ends a move, either when a path completes or when the occupied vertex is tapped. The target,
    /// if any, becomes the current position. An exit vertex first asks for confirmation and sends
    /// the action request only on OK; any other vertex sends it at once.
    /// </summary>
    private void OnAction()
    {
        GlobalMapLocationView.Instance.WayPointSelection.SetActive(false);
        _characterMoving = false;
        if (_target != null)
        {
            _currentPosition = _target.Id;
        }
        ToggleAnimation(false);

        // && binds before ||, so confirmation applies when the target is an exit, or when there is
        // no target and the current vertex is an exit.
        if (_target != null && _target.VertexType == EGlobalMapVertexType.Exit || (_target == null && Vertices[_currentPosition].VertexType == EGlobalMapVertexType.Exit))
        {
            DialogFactory.ShowConfirmMessageBox("messages.confirms.globalmap.exitcaption", null, (result) =>
                                                                                                 {
                                                                                                     if (result == EMessageBoxResult.MB_OK)
                                                                                                     {
                                                                                                         NetworkConnection.Instance.SendRequest(new GlobalMapActionRequest());
                                                                                                     }
                                                                                                 }, "messages.confirms.globalmap.exit");
        } else
        {
            NetworkConnection.Instance.SendRequest(new GlobalMapActionRequest());
        }
    }

    /// <summary>
    /// Uses the horse's animator when mounted and the character's otherwise; does nothing until the
    /// character is initialized.
    /// </summary>
    private void ToggleAnimation(bool isOn)
    {
        if (_character.Initialized)
        {
            if (_horseTransform != null)
            {
                _horseTransform.GetComponent<Animator>().SetBool("run", isOn);
            } else
            {
                _character.SetAnimationTrigger("run", isOn);
            }
        }
    }

    /// <summary>
    /// Records each visual-slot item from the wear response, overwriting that slot's entry, then
    /// pushes the wear.
    /// </summary>
    private void OnInventoryWear(object msg)
    {
        InventoryWearResponseMessage response = (InventoryWearResponseMessage) msg;
        if (response != null && response.Items != null)
        {
            foreach (InventoryWearResponseMessageItem item in response.Items)
            {
                if (ESlots.IsVisualSlot((ESlots.SlotType) ((byte) item.SlotId)))
                {
                    InventorySlotMessage inventorySlotMessage = new InventorySlotMessage()
                    {
                        ImageSkin = item.Skin,
                        InventoryId = item.InventoryId,
                        SlotId = item.SlotId,
                        Subtype = item.Subtype
                    };
                    _inventory[item.SlotId] = inventorySlotMessage;
                }
            }
            UpdateWear();
        }
    }

    /// <summary>
    /// Before the character object exists, slots are only kept; OnCharacterGameObjectChanged calls
    /// this again once the object exists.
    /// </summary>
    private void UpdateWear()
    {
        if (_gameObjectInitialized)
        {
            Engine.UpdateWear(_character.UserId, _inventory.Values.ToList(), EPriority.HIGH, false);
        }
    }

    /// <summary>
    /// Handles a vertex tap. Any running path is stopped first. Tapping the current vertex while
    /// idle runs OnAction directly, with no server move. Otherwise the move is requested unless a
    /// validation subscriber marks it invalid; a tap during a move requests a new route even to the
    /// current id.
    /// </summary>
    private void OnMoveTargetSelected(int selectedTarget)
    {
        if (_mover != null)
        {
            _mover.Stop();
            ToggleAnimation(false);
        }

        if (_characterMoving == false && selectedTarget == _currentPosition)
        {
            OnAction();
        } else
        {
            bool validationResult = true;
            if (MoveValidationEvent != null)
            {
                MoveValidationData data = new MoveValidationData(selectedTarget);
                MoveValidationEvent(data);
                validationResult = data.IsValid;
            }

            if (validationResult)
            {
                BeginMoveRequest request = new BeginMoveRequest(selectedTarget);
                NetworkConnection.Instance.SendRequest(request);
            }
        }
    }

    /// <summary>
    /// Moves the container to the current vertex at height 0 and stores the completion bits. On the
    /// first response only, it closes every vertex, marks the root completed, runs CheckVertex from
    /// the root, applies all states and moves the camera over the current vertex using the offsets
    /// captured in Init.
    /// </summary>
    private void OnGlobalPositionResponse(object msg)
    {
        GlobalPositionResponseMessage response = (GlobalPositionResponseMessage) msg;
        _currentPosition = response.Position;

        Transform vertexTransform = Vertices[_currentPosition].VertexGameObject.transform;
        Vector3 rootPosition = vertexTransform.position;
        if (_characterContainer != null)
        {
            _characterContainer.transform.position = new Vector3(rootPosition.x, 0, rootPosition.z);
        }

        _completedVertices.Data = response.Completed.ToArray();

        if (!_mapInitialized)
        {
            _mapInitialized = true;
            foreach (GlobalMapVertex globalMapVertex in Vertices)
            {
                if (globalMapVertex != null)
                {
                    globalMapVertex.State = EGlobalMapVertexState.Closed;
                }
            }
            Vertices[response.RootPosition].State = EGlobalMapVertexState.Completed;
            CheckVertex(response.RootPosition, true, new bool[Vertices.Length]);
            foreach (GlobalMapVertex globalMapVertex in Vertices)
            {
                if (globalMapVertex != null)
                {
                    globalMapVertex.ApplyState();
                }
            }
            if (Camera.main != null)
            {
                Camera.main.transform.position = new Vector3(rootPosition.x, _defaultCameraPos.y, _defaultCameraPos.z + rootPosition.z);
            }
        }
    }

    /// <summary>
    /// Depth-first walk over Edges from curr. A vertex whose bit is set becomes Completed. One
    /// reached from a completed vertex becomes Busy if it is a road and Available otherwise; any
    /// other keeps its Closed state. Example: root 0 completed, edges 0-1 and 1-2, bit 1 unset:
    /// vertex 1 becomes Available, and 2 is reached with isPreviousCompleted false, so it stays
    /// Closed. Because of visited, each vertex is judged only from the first neighbor that reaches
    /// it.
    /// </summary>
    private void CheckVertex(int curr, bool isPreviousCompleted, bool[] visited)
    {
        visited[curr] = true;
        // A null vertex is marked visited but its neighbors are not walked from it.
        if (Vertices[curr] != null)
        {
            // Completed vertices keep their state; others are updated from the completion bits.
            if (Vertices[curr].State != EGlobalMapVertexState.Completed)
            {
                if (_completedVertices.IsSet(curr))
                {
                    Vertices[curr].State = EGlobalMapVertexState.Completed;
                } else if (isPreviousCompleted)
                {
                    Vertices[curr].State = Vertices[curr].VertexType == EGlobalMapVertexType.Road ? EGlobalMapVertexState.Busy : EGlobalMapVertexState.Available;
                }
            }

            for (int i = 0; i < Vertices.Length; i++)
            {
                if (!visited[i] && Edges[curr, i] != null)
                {
                    CheckVertex(i, Vertices[curr].State == EGlobalMapVertexState.Completed, visited);
                }
            }
        }
    }

    /// <summary>
    /// Starts or cancels a path from the server's transitions. When the first transition leads back
    /// to its source, the character snaps to that vertex and stops. Otherwise the waypoints are the
    /// first source followed by every target, so transitions 3 to 5 and 5 to 8 give vertices [3, 5,
    /// 8].
    /// </summary>
    private void OnBeginMoveResponse(object msg)
    {
        if (msg != null)
        {
            List<Transition> transitions = ((BeginMoveResponseMessage) msg).Transitions;
            if (transitions != null)
            {
                if (transitions[0].Source == transitions[0].Target)
                {
                    ToggleAnimation(false);
                    GlobalMapVertex source = Vertices[transitions[0].Source];
                    _characterContainer.transform.position = source.VertexGameObject.transform.position;
                    GlobalMapLocationView.Instance.WayPointSelection.SetActive(false);
                    _characterMoving = false;
                } else
                {
                    Transform[] wps = new Transform[transitions.Count + 1];
                    wps[0] = Vertices[transitions[0].Source].VertexGameObject.transform;
                    float totalTime = 0;
                    for (int i = 0; i < transitions.Count; i++)
                    {
                        wps[i + 1] = Vertices[transitions[i].Target].VertexGameObject.transform;
                        totalTime += transitions[i].Time;
                    }
                    _pathManager.waypoints = wps;
                    // With TimeValue.time this is the path duration: transition times 1.5 and 2.0
                    // give 3.8.
                    _mover.speed = totalTime + 0.3f;
                                        
                    _mover.StartMove();
                    _target = Vertices[transitions[transitions.Count - 1].Target];

                    ToggleAnimation(true);
                    // The selection marker is parented to the final waypoint so it stays on the
                    // destination; OnAction hides it.
                    var selection = GlobalMapLocationView.Instance.WayPointSelection.transform;
                    selection.position = wps[wps.Length - 1].position;
                    selection.SetParent(wps[wps.Length - 1], true);
                    GlobalMapLocationView.Instance.WayPointSelection.SetActive(true);
                    _characterMoving = true;
                }
            }
        }
    }

    /// <summary>
    /// Must run after the load controller has bound the vertex game objects. Adds a collider
    /// notifier to each vertex object: a tap requests a move there, and combat vertices also get a
    /// long-tap scouting view. It then creates the player character, requests the worn items and
    /// captures the camera's default position.
    /// </summary>
    public void Init()
    {
        var userData = DependencyContainer.GetContainer().Resolve<IUserData>();

        foreach (var v in Vertices)
        {
            // A per-iteration copy that the listeners below capture.
            GlobalMapVertex vertex = v;
            if (v != null)
            {
                GameObject vgo = v.VertexGameObject;
                if (vgo != null)
                {
                    ColliderNotifyObject notify = vgo.AddComponent<ColliderNotifyObject>();
                    notify.NotifyEvent.AddListener(() => { OnMoveTargetSelected(vertex.Id); });
                    if (vertex.VertexType == EGlobalMapVertexType.Combat)
                    {
                        notify.LongTapEvent.AddListener(() => OnLongTap(vertex));
                    }
                } else
                {
                    Debug.LogError(String.Format("Location {0} in Unity3D does not have vertex {1}",
                        userData.CurrentLocationId, vertex.Id));
                }
            }
        }

        GeneralUserInfo user = userData.UserInfo;
        _character = new PlayerCharacter(user.UserId, user.Login, 0, user.Gender, user.Race, String.Empty, user.Level,
            user.Image);
        Engine.AddCharacter(_character, EPriority.HIGH);

        // Subscribed after AddCharacter; the handler finishes setup once the character's object
        // appears.
        _character.GameObjectChanged += OnCharacterGameObjectChanged;
        NetworkConnection.Instance.SendRequest(new InventoryWearRequest());

        var camera = Camera.main;
        if (camera != null)
        {
            _defaultCameraPos = camera.transform.position;
        } else
        {
            Debug.LogError("Main camera is null");
        }
    }

    /// <summary>
    /// Lists the distinct races among the vertex's monsters, so races [2, 2, 5] give two entries.
    /// The cast holds because only combat vertices get this listener.
    /// </summary>
    private void OnLongTap(GlobalMapVertex vertex)
    {
        var par = new ScoutingDialogParams(ScoutingDialogParams.ShowDialogType.View);

        var combat = (CombatVertex)vertex;
        var raceInfos =
            combat.Monsters.GroupBy(p => p.Race).Select(m => new RaceInfo(m.Key, 0))
                .ToList();

        par.monsters = raceInfos;
        DialogFactory.ShowScoutingDialog(par);
    }

    /// <summary>
    /// The first change parents the character under the container, asks for the mount and applies
    /// the stored wear. Later changes restore the saddle trigger and the run animation on the
    /// character's animator, then close the preloader.
    /// </summary>
    private void OnCharacterGameObjectChanged()
    {
        if (!_gameObjectInitialized)
        {
            _gameObjectInitialized = true;
            Transform charTransform = _characterContainer.transform;
            _character.position = charTransform.position;
            _character.rotation = charTransform.rotation;
            _character.SetParent(charTransform, true);
            NetworkConnection.Instance.SendRequest(new GlobalMapTransportRequest());
            UpdateWear();
        } else
        {
            if (_horseTransform != null)
            {
                _character.CharacterAnimator.SetTrigger("is_saddle");
            }
            if (_characterMoving)
            {
                ToggleAnimation(true);
            }
            Preloader.Close();
        }
    }

    /// <summary>
    /// Replaces any previous shadow with the character's ShadowMover, placed 0.01 above the
    /// container and parented to it, so it follows the container rather than the mounted character.
    /// </summary>
    private void MoveCharacterShadow(AbstractCharacter character)
    {
        if (_shadow != null)
        {
            Object.Destroy(_shadow.gameObject);
        }

        var shadow = character.GetComponentInChildren<ShadowMover>();
        if (shadow != null)
        {
            shadow.transform.position = new Vector3(_characterContainer.transform.position.x, _characterContainer.transform.position.y + 0.01f, _characterContainer.transform.position.z);
            shadow.transform.SetParent(_characterContainer.transform, true);
            _shadow = shadow;
        }
    }
}
