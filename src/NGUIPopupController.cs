/// <summary>
/// Popup base that tracks an open flag, which Toggle flips through the overridable Open and Close;
/// BasicOpen and BasicClose change only the object's activation.
/// </summary>
public class NGUIPopupController : MyCustom.CustomMonoBehaviour
{
    public bool isOpen;

    public virtual void Open()
    {
        isOpen = true;
    }

    public virtual void Close()
    {
        isOpen = false;
    }

    public void Toggle()
    {
        if (isOpen)
            Close();
        else
            Open();
    }

    protected void BasicOpen()
    {
        gameObject.SetActive(true);
    }

    protected void BasicClose()
    {
        gameObject.SetActive(false);
    }
}
