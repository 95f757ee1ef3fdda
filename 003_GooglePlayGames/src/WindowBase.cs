/*
 * Base MonoBehaviour for UI windows that wires an optional close button in Awake, reports creation
 * at the end of its first frame, and destroys its GameObject on Close or the Escape key. Clicking
 * the close button only raises OnButtonCloseClickHandler, so subscribers decide whether to close.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WindowBase : MonoBehaviour, IWindowBase {
    [SerializeField]
    protected Button CloseButton;

    public event System.Action OnDestroyEvent;

    public event System.Action OnButtonCloseClickHandler;

    public event System.Action OnCreationComplete;

    public bool IsInit { get; private set; }

    protected virtual void Awake() {
        AddListeners();
    }

    /// <summary>
    /// Subscribers to OnCreationComplete must attach before Start; otherwise no coroutine runs and
    /// IsInit stays false.
    /// </summary>
    protected virtual void Start() {
        if(OnCreationComplete != null) {
            StartCoroutine(WaitForInitializationComplite());
        }
    }

    private IEnumerator WaitForInitializationComplite() {
        yield return new WaitForEndOfFrame();
        IsInit = true;
        if(OnCreationComplete != null) {
            OnCreationComplete();
        }
    }

    #region IWindowBase implementation

    public void Close() {
        Destroy(gameObject);
    }

    #endregion

    /// <summary>
    /// Button unhooking and the event both run only when OnDestroyEvent has a subscriber.
    /// </summary>
    protected virtual void OnDestroy() {
        if(OnDestroyEvent != null) {
            RemoveListeners();
            OnDestroyEvent();
        }
    }

    protected virtual void Update() {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            Close();
        }
    }

    private void AddListeners() {
        if(CloseButton != null) {
            CloseButton.onClick.AddListener(CloseButtonClickHandler);
        }
    }

    private void RemoveListeners() {
        if(CloseButton != null) {
            CloseButton.onClick.RemoveListener(CloseButtonClickHandler);
        }
    }

    protected virtual void CloseButtonClickHandler() {
        if(OnButtonCloseClickHandler != null) {
            OnButtonCloseClickHandler();
        }
    }

    /// <summary>
    /// Looked up on each access; null when this GameObject has no Canvas.
    /// </summary>
    public Canvas WindowOwnCanvas {
        get {
            return GetComponent<Canvas>();
        }
    }

}
