namespace Gameplay {
  public class LandMineController : PointerWeaponController {
    protected override void OnRelease() {
      base.OnRelease();
      // Only a release over the road places a mine.
      if (GetComponent<LandMineRoadController>().isInRoad) {
        SpawnMine.Instance.GetMine().Init(transform.position);
      }
      gameObject.SetActive(false);
    }
  }
}
