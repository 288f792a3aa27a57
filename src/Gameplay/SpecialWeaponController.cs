/*
 * An empty CustomMonoBehaviour subclass with no members of its own.
 */
using MyCustom;
using UnityEngine;

namespace Gameplay
{
	public class SpecialWeaponController : CustomMonoBehaviour
	{
	}
}
