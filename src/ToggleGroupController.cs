/*
 * Collects every ToggleMemberController beneath this object, inactive ones included. It points
 * each member at this group, so that selecting one member can unselect the rest.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToggleGroupController : MonoBehaviour
{
    internal List<ToggleMemberController> members = new List<ToggleMemberController>();

    void Awake()
    {
        // Awake collects only when the list is empty. AddMember can be called again to rebuild the
        // list after children change.
        if (members.Count == 0)
            AddMember();
    }

    public void AddMember()
    {
        members.Clear();
        members.AddRange(GetComponentsInChildren<ToggleMemberController>(true));
        foreach (ToggleMemberController member in members)
            member.group = this;
    }
}
