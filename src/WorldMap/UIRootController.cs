/*
 * Roots the world map UI. It holds popup prefabs and creates each popup controller lazily on first
 * property access, parenting it here, resetting its scale and raising a matching exist flag so
 * other code can test for a popup without creating it. It also manages the selected-map marker:
 * Start places it on the current or the next map button from UserData and records the choice in
 * Config, and the highlight methods drive its TweenAlpha. UnlockArea saves an area status and
 * reloads every button in listMapButton, which a context menu command fills. Two anchors expose
 * corner positions.
 */
using UnityEngine;
using System.Collections.Generic;
using Middle;

namespace WorldMap
{
    public class UIRootController : SingletonMonoBehaviour<UIRootController>
    {
        // References

        [SerializeField] GameObject upgrade;
        UpgradePopupController _upgradePopupController;

        [SerializeField] GameObject wiki;
        WikiPopupController _wikiPopupController;

        [SerializeField] GameObject maplevel;
        MapLevelPopupController _mapLevelPopupController;

        [SerializeField] GameObject settingPopup;
        SettingPopupController _settingPopupController;

        [SerializeField] GameObject askRatePopup;
        AskRatePopupController _askRatePopupController;

        [SerializeField] GameObject selectedMap;
        [SerializeField] GameObject viewMap;
        [SerializeField] GameObject warningMap;

        [SerializeField] GameObject mainMenu;
        MainMenuController _mainMenuController;

        [SerializeField] GameObject upgradeTutorial;
        UpgradeTutorialPopupController _upgradeTutorialPopupController;

        [SerializeField] GameObject helpPopup;
        HelpPopupController _helpPopupController;

        [SerializeField] GameObject panelMission;
        MissionPopupController _missionPopupController;

        [SerializeField] GameObject leftBottomAnchor;
        [SerializeField] GameObject rightTopAnchor;

        /// <summary>
        /// Start indexes this list with UserData map numbers, so each button's position must match
        /// its map number and the list must be long enough.
        /// </summary>
        public List<MapButtonController> listMapButton = new List<MapButtonController>();

        /// <summary>
        /// These flags are raised only by the lazy getters below and are not reset to false in this
        /// class.
        /// </summary>
        [HideInInspector] public bool isShopExist = false;
        [HideInInspector] public bool isWikiExist = false;
        [HideInInspector] public bool isMapLevelExist = false;
        [HideInInspector] public bool isSettingPopupExist = false;
        [HideInInspector] public bool isAskRatePopupExist = false;
        [HideInInspector] public bool isUpgradeTutPopupExist = false;
        [HideInInspector] public bool isHelpExist = false;
        [HideInInspector] public bool isMissionExist = false;

        /// <summary>
        /// Both are taken from selectedMap in Awake and are used by the marker methods.
        /// </summary>
        TweenAlpha tweenAlpha;
        UISprite uiSprite;

        //Get or Set

        public UpgradePopupController upgradePopupController
        {
            get
            {
                // Unity's null check is also true after the popup object is destroyed, so a
                // destroyed popup is instantiated again.
                if (_upgradePopupController == null)
                {
                    GameObject go = GameObject.Instantiate(upgrade);
                    // Assigning parent keeps the world transform, so the local scale is reset to
                    // one afterwards.
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    _upgradePopupController = go.GetComponent<UpgradePopupController>();
                    // Creating the upgrade popup raises isShopExist, so code testing isShopExist
                    // is testing for this popup.
                    isShopExist = true;
                }
                return _upgradePopupController;
            }
            set
            {
                _upgradePopupController = value;
            }
        }

		public MissionPopupController missionPopupController
        {
            get
            {
                if (_missionPopupController == null)
                {
                    GameObject go = GameObject.Instantiate(panelMission);
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    _missionPopupController = go.GetComponent<MissionPopupController>();
                    isMissionExist = true;
				}
                return _missionPopupController;
            }
            set
            {
                _missionPopupController = value;
            }
        }

        public UpgradeTutorialPopupController upgradeTutorialPopupController
        {
            get
            {
                if (_upgradeTutorialPopupController == null)
                {
                    GameObject go = GameObject.Instantiate(upgradeTutorial);
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    _upgradeTutorialPopupController = go.GetComponent<UpgradeTutorialPopupController>();
                    isUpgradeTutPopupExist = true;
                }
                return _upgradeTutorialPopupController;
            }
            set
            {
                _upgradeTutorialPopupController = value;
            }
        }
        
        public  HelpPopupController helpPopupController
         {
            get
            {
                if (_helpPopupController == null)
                {
                    GameObject go = GameObject.Instantiate(helpPopup);
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    _helpPopupController = go.GetComponent<HelpPopupController>();
                    isHelpExist = true;
                }
                return _helpPopupController;
            }
            set
            {
                _helpPopupController = value;
            }
        }


        public MapLevelPopupController mapLevelPopupController
        {
            get
            {
                if (_mapLevelPopupController == null)
                {
                    GameObject go = GameObject.Instantiate(maplevel);
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    _mapLevelPopupController = go.GetComponent<MapLevelPopupController>();
                    isMapLevelExist = true;
                }
                return _mapLevelPopupController;
            }
            set
            {
                _mapLevelPopupController = value;
            }
        }

        public WikiPopupController wikiPopupController
        {
            get
            {
                if (_wikiPopupController == null)
                {
                    GameObject go = GameObject.Instantiate(wiki);
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    _wikiPopupController = go.GetComponent<WikiPopupController>();
                    isWikiExist = true;
                }
                return _wikiPopupController;
            }
            set
            {
                _wikiPopupController = value;
            }
        }

        public SettingPopupController settingPopupController
        {
            get
            {
                if (_settingPopupController == null)
                {
                    GameObject go = GameObject.Instantiate(settingPopup);
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    _settingPopupController = go.GetComponent<SettingPopupController>();
                    isSettingPopupExist = true;
                }
                return _settingPopupController;
            }
            set
            {
                _settingPopupController = value;
            }
        }

        public AskRatePopupController AskRatePopupController
        {
            get
            {
                if (_askRatePopupController == null)
                {
                    GameObject go = GameObject.Instantiate(askRatePopup);
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    // Assigns through the property setter, which stores the same backing field the
                    // other getters use directly.
                    this.AskRatePopupController = go.GetComponent<AskRatePopupController>();
                    isAskRatePopupExist = true;
                }
                return _askRatePopupController;
            }
            set
            {
                _askRatePopupController = value;
            }
        }

        public MainMenuController MainMenuController
        {
            get
            {
                // Not lazy and never instantiates: each read fetches the component again from the
                // scene's mainMenu object.
                this.MainMenuController = mainMenu.GetComponent<MainMenuController>();
                return _mainMenuController;
            }
            set
            {
                _mainMenuController = value;
            }
        }

       void Awake()
       {
             // Must run before Start, because ShowSelectedMap writes uiSprite.depth.
             tweenAlpha = selectedMap.GetComponent<TweenAlpha>();
             uiSprite = selectedMap.GetComponent<UISprite>(); 
       }

        void Start()
        {
            // When IsHighLightNextLevel is false the marker goes to currentMapPlay. Otherwise it
            // goes to nextMapPlay and the flag is cleared, so the next-level case happens only
            // once.
            if (!Middle.UserData.Instance.IsHighLightNextLevel)
            {
                ShowSelectedMap(listMapButton[Middle.UserData.Instance.currentMapPlay].parentAnchor.transform);
                Config.Instance.currentMapLevelSelected = Middle.UserData.Instance.currentMapPlay;
            }
            else
            {
                ShowSelectedMap(listMapButton[Middle.UserData.Instance.nextMapPlay].parentAnchor.transform);
                Config.Instance.currentMapLevelSelected = Middle.UserData.Instance.nextMapPlay;
                Middle.UserData.Instance.IsHighLightNextLevel = false;

            }
        }
        //==============================

        public bool isMainMenuOn()
        {
            return mainMenu.activeSelf;
        }

        public void mainMenu_TurnOn()
        {
            mainMenu.SetActive(true);
        }

        public void mainMenu_TurnOff()
        {
            mainMenu.SetActive(false);
        }

        public void viewMap_TurnOn()
        {
            // Showing the map view always hides the warning as well.
            viewMap.SetActive(true);
            warningMap_TurnOff();
        }

        public void viewMap_TurnOff()
        {
            viewMap.SetActive(false);

        }

        public void warningMap_TurnOn()
        {
            warningMap.SetActive(true);
        }

        public void warningMap_TurnOff()
        {
            warningMap.SetActive(false);
        }

        /// <summary>
        /// The area status is stored first, then every listed map button reloads so it reflects the
        /// change.
        /// </summary>
        public void UnlockArea(int mapId){
            UserData.Instance.SetAreaStatus(mapId);
            ReloadAllMap();
            
        }
        
        /// <summary>
        /// Runs from the component's inspector context menu. The list is rebuilt in hierarchy
        /// order, and inactive children are skipped because the parameterless
        /// GetComponentsInChildren ignores them.
        /// </summary>
        [ContextMenu("AddListMapButton")]
        void AddListMapButton()
        {
            listMapButton.Clear();
            foreach (var mapButton in GetComponentsInChildren<MapButtonController>())
            {
                 listMapButton.Add(mapButton);
            }
        }

        void ReloadAllMap(){
            foreach(var mapButton in listMapButton)
            {
                mapButton.Reload();
            }
        }


        /// <summary>
        /// SetParent keeps the world position, so the local position is zeroed to centre the marker
        /// on the new parent.
        /// </summary>
        public void ShowSelectedMap(Transform parent){
            selectedMap.transform.SetParent(parent);
            selectedMap.transform.localPosition = Vector3.zero;
            uiSprite.depth = 1;
        }

        /// <summary>
        /// Blinks the marker with a 0.3 s looping fade from 1 to 0, then after 0.3 s switches to
        /// the slow 0.5 to 1 ping-pong in NormalSelectedMap.
        /// </summary>
        public void HighLightSelectedMap()
        {
            tweenAlpha.duration = 0.3f;
            tweenAlpha.from = 1f;
            tweenAlpha.to = 0f;
            tweenAlpha.style = UITweener.Style.Loop;
            tweenAlpha.PlayForward();
            CustomInvoke(NormalSelectedMap, 0.3f);

        }

        void NormalSelectedMap()
        {
            // A 3 s ping-pong between alpha 0.5 and 1 keeps the marker visible while pulsing.
            tweenAlpha.duration = 3f;
            tweenAlpha.from = 0.5f; 
            tweenAlpha.to = 1f;
            tweenAlpha.style = UITweener.Style.PingPong;
            tweenAlpha.PlayForward();

        }

        public Vector3 GetLeftBottomPosition(){
            return leftBottomAnchor.transform.position;
        }

        public Vector3 GetRightTopPosition(){
            return rightTopAnchor.transform.position;
        }


    }
}
