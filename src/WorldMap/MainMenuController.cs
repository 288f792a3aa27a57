/*
 * MonoBehaviour with no members of its own.
 */
using UnityEngine;

namespace WorldMap
{
    public class MainMenuController : MonoBehaviour
    {
    }
}
