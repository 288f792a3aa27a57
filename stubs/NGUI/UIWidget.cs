// Stand-in for NGUI's widgets: UIWidget, UILabel, UISprite with its UIAtlas, UIButton with its click events, UIScrollView.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100, height = 100, depth;

    public float alpha { get => color.a; set => color.a = value; }

    public void SetDimensions(int w, int h) { width = w; height = h; }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
    public float fillAmount = 1;
}

[System.Serializable]
public class UISpriteData
{
    public string name;
    public int width, height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name) => spriteList.Find(s => s.name == name);
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    public string normalSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (isEnabled) foreach (var d in onClick) d.Execute();
    }
}

[System.Serializable]
public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;

    public EventDelegate() { }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public void Execute() => target.SendMessage(methodName);
}

/// <summary>
/// Empty here, while NGUI's UIScrollView drags and clips its content.
/// </summary>
public class UIScrollView : MonoBehaviour { }
