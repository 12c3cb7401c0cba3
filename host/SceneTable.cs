// The scene table: each scene's root components (scene files are not written), as far as they are in the build.
using System;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace FenvoRa.Host
{
    public static class SceneTable
    {
        public static void Register()
        {
            Engine.RegisterScene("Title", new Type[] { typeof(UIManager_Title), typeof(TitleScrollCloud) }, () =>
            {
                var title = Object.FindObjectOfType<UIManager_Title>();
                title.continueButtonObject.AddComponent<Button>();
                Object.FindObjectOfType<GdprCheckPopup>().gameObject.SetActive(false);
            });
            Engine.RegisterScene("Home", new Type[] { typeof(UIManager_Home), typeof(HomeManager), typeof(UIManager_Sub), typeof(IslandDirector), typeof(VisualLimit3Manager), typeof(Popup), typeof(UIMissionPanel), typeof(PopupStore), typeof(HomeCostumeButton), typeof(HomeLeviathan), typeof(HomeAquariumButton), typeof(HomeAdUi), typeof(HomeDebugPanel) }, () =>
            {
                var home = Object.FindObjectOfType<UIManager_Home>();
                home.resourceGains = new[] { home.character.resourceGain };
            });
            Engine.RegisterScene("Store", new Type[0]);
            Engine.RegisterScene("StageSelect", new Type[] { typeof(StageSelectAdButton), typeof(StageSelectNyantlantisButton) });
            Engine.RegisterScene("Ingame", new Type[0]);
            Engine.RegisterScene("Tutorial", new Type[0]);
            Engine.RegisterScene("Guide", new Type[0]);
            Engine.RegisterScene("Result", new Type[0]);
            Engine.RegisterScene("Collection", new Type[0]);
            Engine.RegisterScene("Aquarium", new Type[] { typeof(AquariumManager), typeof(AquariumCamera), typeof(AquariumShopCell), typeof(AquariumLevelupPopup) }, () =>
            {
                // The shop cell and the level-up popup are the scene's templates (prefabs): a cell needs its "Button" child, the popup its 20 digit sprites.
                var cell = Object.FindObjectOfType<AquariumShopCell>();
                new GameObject("Button").AddComponent<Button>().transform.SetParent(cell.transform);
                SetField(Object.FindObjectOfType<AquariumShopPanel>(), "_cellPrefab", cell.gameObject);
                cell.gameObject.SetActive(false);
                var levelup = Object.FindObjectOfType<AquariumLevelupPopup>();
                SetField(levelup, "_digitSprites", new Sprite[20]);
                levelup.gameObject.SetActive(false);
                Object.FindObjectOfType<AquariumManagePopup>().gameObject.SetActive(false);
                Object.FindObjectOfType<AquariumGetExpPopup>().gameObject.SetActive(false);
            });
            Engine.RegisterScene("Ending", new Type[0]);
            Engine.RegisterScene("InfraTestBed", new Type[] { typeof(InfraTestBed) }, () =>
            {
                foreach (Type pop in new[] { typeof(PopExtendLimit), typeof(PopExtendLimit2) })
                {
                    GameObject prefab = Resources.Load<GameObject>("Assets/Prefabs/" + pop.Name + ".prefab");
                    if (prefab.GetComponent(pop) == null)
                        ((PopExtendLimit)prefab.AddComponent(pop)).txtCount = prefab.AddComponent<Text>();
                }
            });
            Engine.RegisterScene("AdTestBed", new Type[] { typeof(AdTestBed) });
        }
    
        // Sets a serialized field no code sets, as the scene file would.
        static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
        }
    }
}
