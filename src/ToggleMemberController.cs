/*
 * Selects this member's IToggle and unselects the IToggle of every other member in its group. The
 * group must already be set by ToggleGroupController.AddMember, or Selected throws.
 */
using UnityEngine;

public class ToggleMemberController : MonoBehaviour
{
    internal ToggleGroupController group;

    public void Selected()
    {
        GetComponent<IToggle>().Selected();
        foreach (ToggleMemberController member in group.members)
        {
            if (member != this)
                member.GetComponent<IToggle>().UnSelected();
        }
    }
}
