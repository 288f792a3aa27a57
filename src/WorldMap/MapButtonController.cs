/*
 * Shows a map button as unlocked or locked according to UserData's area status for mapId. It does
 * this at Start and again on every Reload call.
 */
using Middle;
using UnityEngine;

namespace WorldMap
{
    public class MapButtonController : MonoBehaviour
    {
        public GameObject parentAnchor;
        public int mapId;
        [SerializeField] private UISprite sprite;
        [SerializeField] private UILabel label;

        void Start()
        {
            Reload();
        }

        public void Reload()
        {
            bool unlocked = UserData.Instance.GetAreaStatus(mapId);
            sprite.spriteName = unlocked ? "map_unlocked" : "map_locked";
            // For example, an unlocked button with mapId 3 reads "Map 3", and a locked one reads
            // "Locked".
            label.text = unlocked ? "Map " + mapId : "Locked";
        }
    }
}
