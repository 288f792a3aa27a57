/// <summary>
/// Contract for objects that are told when they become selected or unselected.
/// </summary>
public interface IToggle
{
    void Selected();
    void UnSelected();
}
