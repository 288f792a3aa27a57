/*
 * Base button handler that plays the shared UI click sound whenever OnClick runs.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{
    public virtual void OnClick()
    {
        UISoundManager.Instance.PlayClick();
    }
}
