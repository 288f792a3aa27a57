// Stand-in for NGUI's tweens: UITweener (Once, Loop, PingPong over its duration) and TweenAlpha.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style;
    public float duration = 1;
    float factor;
    int direction = 1;

    public void PlayForward()
    {
        direction = 1;
        enabled = true;
    }

    void Update()
    {
        // Always advances on scaled Time.deltaTime, while NGUI's UITweener ignores time scale by
        // default.
        factor += direction * Time.deltaTime / duration;
        if (style == Style.Loop && factor > 1) factor -= Mathf.Floor(factor);
        else if (style == Style.PingPong && (factor > 1 || factor < 0))
        {
            factor = factor > 1 ? 2 - factor : -factor;
            direction = -direction;
        }
        else if (style == Style.Once && factor >= 1)
        {
            factor = 1;
            enabled = false;
        }
        OnUpdate(factor);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;

    protected override void OnUpdate(float factor) => GetComponent<UIWidget>().alpha = from + (to - from) * factor;
}
