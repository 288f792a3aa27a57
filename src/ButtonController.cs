using UnityEngine;

public class ButtonController : MonoBehaviour
{
    [SerializeField] private GameObject target;
    [SerializeField] private string[] messages = new string[0];

    public virtual void OnClick()
    {
        UISoundManager.Instance.PlayClick();
        UIButton button = GetComponent<UIButton>();
        if (target != null && (button == null || button.isEnabled))
        {
            foreach (string message in messages)
                target.SendMessage(message);
        }
    }
}
