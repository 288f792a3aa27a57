/*
 * Creates at most one instance each of the atomic bomb, land mine and gravity field, on first
 * request. EnableMoving is routed to the weapon chosen in GameData at Start.
 */
using UnityEngine;

namespace Gameplay
{
	public class SpecialWeaponsMananger : SingletonMonoBehaviour<SpecialWeaponsMananger>
	{

		[SerializeField]
		private AtomicBoomController atomicBoomPrefab;
		[SerializeField]
		private LandMineController landMinePrefab;
		[SerializeField]
		private GravityFieldController gravityFieldPrefab;


		private AtomicBoomController _atomicBoom;
		private LandMineController _landMine;
		private GravityFieldController _gravityField;
		private SpecialWeaponType specialWeaponSelected;

		public void Start ()
		{
			specialWeaponSelected = (SpecialWeaponType)GameData.Instance.WeaponId;
		}

		public AtomicBoomController GetAtomicBoom ()
		{
			// Unity's null check also treats a destroyed instance as missing, so it is recreated.
			if (_atomicBoom == null) {
				_atomicBoom = Instantiate (atomicBoomPrefab);
			}
			return _atomicBoom;
		}

		public LandMineController GetLandMine ()
		{
			if (_landMine == null) {
				_landMine = Instantiate (landMinePrefab);
			}
			return _landMine;
		}

		public GravityFieldController GetGravityField ()
		{
			if (_gravityField == null) {
				_gravityField = Instantiate (gravityFieldPrefab);
			}
			return _gravityField;
		}

		public void Reload ()
		{
			// Only atomic bomb and gravity field instances that already exist are reloaded.
			if (_atomicBoom) {
				_atomicBoom.Reload ();
			}
			if (_gravityField) {
				_gravityField.Reload ();
			}
		}

		public void EnableMoving ()
		{
			// The chosen weapon must already have been created through its getter, or the call
			// hits a null field.
			switch (specialWeaponSelected) {
			case SpecialWeaponType.AtomicBomb:
				_atomicBoom.EnableMoving ();
				break;
			case SpecialWeaponType.LandMine:
				_landMine.EnableMoving ();
				break;
			case SpecialWeaponType.GravityField:
				_gravityField.EnableMoving ();
				break;
			}
		}
	}
}
