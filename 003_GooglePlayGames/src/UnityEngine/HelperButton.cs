/*
 * Button component that raises OnHelperButtonClick with its Id when clicked and shows Label in a
 * child Text.
 */
using UnityEngine.UI;

namespace UnityEngine
{
    public class HelperButton : MonoBehaviour
    {
        public EHelperButtonType Id { get; set; }
        
        private string _label;
        public string Label 
        {
            // Writes straight to _text, so Awake must have run before Label is set.
            set { _label = value; _text.text = _label; }
            get { return _label; }
        }

        public event OnHelperButtonClick OnHelperButtonClick;

        private Button _button;
        private Text _text;
        
        public virtual void Awake()
        {
            _button = gameObject.GetComponent<Button>();
            _button.onClick.AddListener(FireButtonClick);
            // The label Text is read from the first child of this object.
            _text = gameObject.transform.GetChild(0).GetComponent<Text>();
        }

        private void FireButtonClick()
        {
            if (OnHelperButtonClick != null)
            {
                OnHelperButtonClick(Id);
            }
        }
    }
}
