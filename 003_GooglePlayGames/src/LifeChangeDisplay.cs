/*
 * Base for floating numbers over a character. Start resolves CameraControl from the dependency
 * container, records the character position and subscribes to camera moves. Each move reprojects
 * the anchor and shifts the label by the same screen delta. Subclasses set YSize and
 * ScreenPosition in their own Start after calling base.Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeChangeDisplay : MonoBehaviour
{
    [SerializeField]
    public Text text;
    
    private int _value;
    
    private CameraControl _cameraControl;

    protected Vector3 LastCharacterPosition { get; private set; }

    protected Vector3 ScreenPosition { get; set; }

    protected float YSize { get; set; }

    protected Transform LabelTransform { get; private set; }

    public AbstractCharacter Character { get; set; }

    protected virtual void Start()
    {
        _cameraControl = DependencyContainer.GetContainer().Resolve<CameraControl>();

        LabelTransform = transform;

        // Character must be set before Start runs, since its position is read here.
        LastCharacterPosition = Character.position;

        _cameraControl.CameraPositionChangedEvent += OnCameraPositionChanged;
    }

    protected virtual void FixedUpdate()
    {

    }

    private void UpdatePosition()
    {
        LastCharacterPosition = Character.position;

        Vector3 newScreenPosition = CombatLocationView.Instance.
                                    CombatCamera.WorldToScreenPoint(LastCharacterPosition + new Vector3(0, YSize, 0));

        Vector3 deltaPosition = ScreenPosition - newScreenPosition;

        ScreenPosition = newScreenPosition;

        // Shifting by the difference instead of snapping keeps any offset; a label 40 pixels above
        // its anchor stays 40 above after a pan.
        LabelTransform.position = LabelTransform.position - deltaPosition;
    }

    public int Value
    {
        get { return _value; }
        
        set
        {
            _value = value;

            if(text != null)
            {
                text.text = _value.ToString();
            }
        }
    }

    private void OnCameraPositionChanged()
    {
        UpdatePosition();
    }

    protected void OnDestroy()
    {
        if(_cameraControl != null)
        {
            _cameraControl.CameraPositionChangedEvent -= OnCameraPositionChanged;
        }
    }
}
