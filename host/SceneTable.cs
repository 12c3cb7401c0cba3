// The scene table: each scene's root components (scene files are not written), as far as they are in the build.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
            Engine.RegisterScene("Title", new Type[] { typeof(UIManager_Title), typeof(TitleScrollCloud), typeof(UidText) }, () =>
            {
                var title = Object.FindObjectOfType<UIManager_Title>();
                title.continueButtonObject.AddComponent<Button>();
                Object.FindObjectOfType<GdprCheckPopup>().gameObject.SetActive(false);
                TitlePopups(title);
            });
            Engine.RegisterScene("Home", new Type[] { typeof(UIManager_Home), typeof(HomeManager), typeof(UIManager_Sub), typeof(IslandDirector), typeof(VisualLimit3Manager), typeof(Popup), typeof(UIMissionPanel), typeof(PopupStore), typeof(MissionManager), typeof(HomeAttendanceButton), typeof(UI_Money), typeof(UI_Gear), typeof(HomeCostumeCharacterInitializer), typeof(HomeCostumeDefaultAnimator), typeof(HomeArtAnimator), typeof(HomeAlienAnimator), typeof(HomeCheshireAnimator), typeof(HomeCostumeTigerAnimator), typeof(HomePirateAnimator), typeof(HomeMermaidAnimator), typeof(HomeCostumeButton), typeof(HomeLeviathan), typeof(HomeAquariumButton), typeof(HomeAdUi), typeof(HomeDebugPanel),
                typeof(RankPanel), typeof(UIAchievementPopup), typeof(UIAccountLinkPopup), typeof(UICostumePopup), typeof(UIItem_Costume), typeof(UIItem_Rank), typeof(CharacterMoveManager), typeof(BannerOqupie), typeof(Popup_Event2), typeof(popupEvent3), typeof(IDFAPivot) }, () =>
            {
                var home = Object.FindObjectOfType<UIManager_Home>();
                home.IDFAPopup.gameObject.SetActive(false);
                home.resourceGains = new[] { home.character.resourceGain };
                // The cat's line holds the hooked fish at the splash.
                home.character.fishLineJoint = home.character.fishRigidbody.gameObject.AddComponent<DistanceJoint2D>();
                home.character.fishLineJoint.connectedAnchor = home.character.waterSplash.position;
                home.character.fishLineJoint.distance = 0.005f;
                home.character.linePivots = new Transform[16];
                for (int i = 0; i < home.character.linePivots.Length; i++)
                    home.character.linePivots[i] = new GameObject("linePivot" + i).transform;
                new GameObject("paper").AddComponent<CanvasGroup>().transform.SetParent(home.mailPanel.mailPrefab.transform, false);
                home.mailPanel.mailPrefab.transform.GetChild(home.mailPanel.mailPrefab.transform.childCount - 1).SetAsFirstSibling();
                home.mailPanel.mailPrefab.gameObject.SetActive(false);
                HomeMenus();
                var attendance = Object.FindObjectOfType<HomeAttendanceButton>();
                var stamps = (List<GameObject>)typeof(HomeAttendanceButton).GetField("_stampObjects", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(attendance);
                for (int i = 0; i < AttendanceChecker.MAX_ATTENDANCE_DAY; i++)
                    stamps.Add(new GameObject("stamp" + i));
                HomeCreatures();
            });
            Engine.RegisterScene("Store", new Type[] { typeof(UIManager_Store), typeof(I.Restart.UserController), typeof(UIManager) }, () =>
            {
                // The store uses the GameManager for its UI camera and gauge sprites only; its dive loop stays off.
                var game = new GameObject("GameManager").AddComponent<GameManager>();
                game.uiCamera = new GameObject("UICamera").AddComponent<Camera>();
                game.enabled = false;
                var store = Object.FindObjectOfType<UIManager_Store>();
                foreach (SpriteContainer sprites in store.GetComponentsInChildren<SpriteContainer>(true))
                    typeof(SpriteContainer).GetField("_sprites", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sprites, Enumerable.Range(0, 7).Select(i => Resources.Load<Sprite>(sprites.name + i)).ToList());
                foreach (int id in DataManager.instance.dicHarpoonInfo.Keys.OrderBy(id => id))
                {
                    var button = new GameObject("Harpoon" + id).AddComponent<UIButton_ScrollViewItem>();
                    button._id = id;
                    button.transform.SetParent(store.harpoonGraph.transform);
                    store.harpoonGraph.buttons.Add(button);
                }
                // The buy buttons' face: its sixth part is the coloured image the upgrade effects read.
                foreach (UIButton_Buy buy in new[] { store.airtankUpgradeBtn, store.harpoonLevelBtn, store.harpoonEquipBtn, store.shipBuyBtn })
                {
                    var face = new GameObject("Face").transform;
                    face.SetParent(buy.transform.GetChild(0));
                    for (int i = 0; i < 6; i++) new GameObject("Part" + i).transform.SetParent(face);
                    face.GetChild(5).gameObject.AddComponent<Image>();
                }
                // One buy button and one gauge stand behind every such field: each field gets its own copy.
                foreach (FieldInfo field in typeof(UIManager_Store).GetFields().Where(f => f.FieldType == typeof(UIButton_Buy) || f.FieldType == typeof(UpgradeGuage)))
                {
                    var copy = Object.Instantiate((Component)field.GetValue(store), store.transform);
                    copy.name = field.Name;
                    field.SetValue(store, copy);
                }
                store.wormboxBtn.gameObject.AddComponent<ColorCtrl>();
                store.shipUpgradeEffectObj.AddComponent<ParticleSystem>();
                for (int i = 0; i < 5; i++) new GameObject("DemandIcon" + i).AddComponent<Image>().transform.SetParent(store.harpoonStat_Demand.transform.parent);
                store.scrollSnap.itemList = new List<UIItem_Harpoon>();
                store.scrollSnap.scrollRect.content = new GameObject("Content").AddComponent<HorizontalLayoutGroup>().GetComponent<RectTransform>();
            });
            Engine.RegisterScene("StageSelect", new Type[] { typeof(UIManager_StageSelect), typeof(StageSelectAdButton), typeof(StageSelectNyantlantisButton), typeof(UIButton_Stage), typeof(CellWaveInfo), typeof(WaveInfoFish), typeof(UIItem_Rank) }, () =>
            {
                RankRows();
                // The map's islands 0-10 (9 dream, 10 Nyantlantis), its clouds, the three item buttons, three wave rows and seven bridges.
                var ui = Object.FindObjectOfType<UIManager_StageSelect>();
                new GameObject("GameManager").AddComponent<GameManager>().enabled = false; // holds the StoreManager whose prices the item buttons show
                var stage = Object.FindObjectOfType<UIButton_Stage>();
                stage.lineObjects = new[] { (RectTransform)new GameObject("line").transform };
                stage.lineObjects[0].SetParent(stage.transform, false);
                ui.stageButtonList = new List<UIButton_Stage> { stage };
                for (int i = 1; i < 11; i++) ui.stageButtonList.Add(Object.Instantiate(stage));
                ui.clouds = new[] { (RectTransform)new GameObject("cloud").transform };
                ui.itemBgImages = new[] { new GameObject("bait").AddComponent<Image>(), new GameObject("net").AddComponent<Image>(), new GameObject("battery").AddComponent<Image>() };
                ui.itemPriceObjs = new[] { new GameObject("baitPrice"), new GameObject("netPrice"), new GameObject("batteryPrice") };
                ui.itemMaxObjs = new[] { new GameObject("baitMax"), new GameObject("netMax"), new GameObject("batteryMax") };
                ui.itemPriceTexts = new[] { new GameObject("baitPriceText").AddComponent<Text>(), new GameObject("netPriceText").AddComponent<Text>(), new GameObject("batteryPriceText").AddComponent<Text>() };
                ui.bItemOpens = new[] { true, true, true };
                var cell = Object.FindObjectOfType<CellWaveInfo>();
                var fish = Object.FindObjectOfType<WaveInfoFish>();
                fish.transform.SetParent(cell.transform, false);
                SetField(cell, "_fishes", new List<WaveInfoFish> { fish });
                SetField(ui._waveInfoPanel, "_cells", new List<CellWaveInfo> { cell, Object.Instantiate(cell), Object.Instantiate(cell) });
                SetField(ui._waveInfoPanel, "_sideBarImages", new List<Image>());
                var bridges = new List<Image>();
                for (int i = 0; i < 7; i++) bridges.Add(new GameObject("bridge" + i).AddComponent<Image>());
                SetField(Object.FindObjectOfType<StageSelectNyantlantisButton>(), "_bridgeImages", bridges);
                var ad = Object.FindObjectOfType<StageSelectAdButton>();
                SetField(ad, "_button", ad.gameObject.AddComponent<Button>());
            });
            // The dive; the tutorial dives are the same scene with its TutorialManager.
            foreach (string dive in new[] { "Ingame", "Tutorial", "Guide" })
            Engine.RegisterScene(dive, new Type[] { typeof(GameManager), typeof(StageManager), typeof(UIManager), typeof(UIManager_Ingame), typeof(PlayerCharacter), typeof(CatchableObjectManager), typeof(FishFactory), typeof(HarpoonGunPrefabContainer), typeof(DefaultHarpoonGun), typeof(GatlingHarpoonGun), typeof(RocketHarpoonGun), typeof(GameScene), typeof(Camera), typeof(MissionManager), typeof(UIButton_Item), typeof(DreamStageBubbleFactory), typeof(DreamStageAirBubble), typeof(ConstantContainerInitializer) }.Concat(dive == "Ingame" ? new Type[0] : new[] { typeof(TutorialManager) }).ToArray(), () =>
            {
                // The gun prefabs (one rope pivot each, three on the gatling), the orthographic camera at the
                // surface, and the full-screen fire button over the middle of the view.
                var container = Object.FindObjectOfType<HarpoonGunPrefabContainer>();
                SetField(container, "_defaultHarpoonGun", Prefab(Object.FindObjectOfType<DefaultHarpoonGun>(), 1));
                SetField(container, "_gatlingHarpoonGun", Prefab(Object.FindObjectOfType<GatlingHarpoonGun>(), 3));
                // The rocket gun (one pivot) and the rocket it fires: its rope made as the other harpoons' (Init), a sprite on its cat.
                SetField(container, "_rocketHarpoonGun", Prefab(Object.FindObjectOfType<RocketHarpoonGun>(), 1));
                RocketHarpoon rocket = Object.FindObjectOfType<GameScene>()._prfRocketHarpoon;
                rocket.rope = null;
                ((Transform)typeof(RocketHarpoon).GetField("_catSprite", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rocket)).gameObject.AddComponent<SpriteRenderer>();
                rocket.gameObject.SetActive(false);
                // The rocket's burst throws out four harpoons, kept beside the diver (their rope's end), facing the corners of a rect.
                var burst = (List<Harpoon>)typeof(RocketHarpoon).GetField("_childHarpoons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(rocket);
                for (int i = 0; i < 4; i++)
                {
                    Harpoon child = new GameObject("ChildHarpoon").AddComponent<Harpoon>();
                    child.gameObject.AddComponent<Animator>();
                    child.transform.SetParent(Object.FindObjectOfType<PlayerCharacter>().transform, false);
                    child.transform.rotation = Quaternion.Euler(0f, 0f, 45f + 90f * i);
                    child.gameObject.SetActive(false);
                    burst.Add(child);
                }
                Object.FindObjectOfType<Camera>().orthographic = true;
                Object.FindObjectOfType<UIButton_HarpoonFire>().transform.position = Vector3.zero;
                var background = Object.FindObjectOfType<StageBackgroundSetter>();
                background.layers = Parts<DepthLayer>(background, 3);
                foreach (DepthLayer layer in background.layers)
                {
                    layer.pebbles = Parts<SpriteRenderer>(layer, 1)[0];
                    layer.grasses = Parts<SpriteRenderer>(layer, 1)[0];
                    layer.bushes = Parts<SpriteRenderer>(layer, 1)[0];
                }
                background.coralAnimators = Parts<Animator>(background, 3);
                background.fishs = Parts<SpriteRenderer>(background, 3);
                var lifeRope = Object.FindObjectOfType<Rope>();
                lifeRope._setting = new Rope.Setting();
                lifeRope._ropeData = new Rope.RopeData { nodes = new List<Rope.Node>() };
                Object.FindObjectOfType<NetObject>().gameObject.SetActive(false);
                var bait = Object.FindObjectOfType<Bait>(true);
                SetField(bait, "_collider", bait.gameObject.AddComponent<CircleCollider2D>());
                SetField(Object.FindObjectOfType<SpriteContainer>(), "_sprites", new List<Sprite>());
                Object.FindObjectOfType<UIAirTank>().color = new Gradient();
                // The dream stage's background: its bound, the bubble factory and an inactive bubble template; only on the dream island.
                var dream = new GameObject("DreamStage");
                var bound = dream.AddComponent<Bound>();
                var leftTop = new GameObject("LeftTop").transform;
                var rightBottom = new GameObject("RightBottom").transform;
                leftTop.position = new Vector3(-7f, 2f);
                rightBottom.position = new Vector3(7f, -9f);
                SetField(bound, "_leftTop", leftTop);
                SetField(bound, "_rightBottom", rightBottom);
                var bubble = Object.FindObjectOfType<DreamStageAirBubble>();
                SetField(bubble, "_collider", bubble.gameObject.AddComponent<CircleCollider2D>());
                bubble.gameObject.SetActive(false);
                var factory = Object.FindObjectOfType<DreamStageBubbleFactory>();
                SetField(factory, "_bubblePrefab", bubble.gameObject);
                factory.SetGenerateBound(bound);
                factory.gameObject.SetActive(Object.FindObjectOfType<StageManager>().StageId == StageManager.DREAM_ID);
                // The special stage's boss fight: only on Nyantlantis.
                if (Object.FindObjectOfType<StageManager>().StageId == StageManager.NYANTLANTIS_ID)
                    Nyantlantis();
                // The item buttons: bait, net, battery, each a copy of the wired one.
                var ingame = Object.FindObjectOfType<UIManager_Ingame>();
                // The tutorial panel's three pages with their index marks, closed until the tutorial opens it.
                ingame.tutorialPanel.tutorialContents = Parts<RectTransform>(ingame.tutorialPanel, 3).Select(page => page.gameObject).ToArray();
                ingame.tutorialPanel.indexList = Parts<Image>(ingame.tutorialPanel, 3);
                ingame.tutorialPanel.gameObject.SetActive(false);
                var item = Object.FindObjectOfType<UIButton_Item>();
                ingame.itemButtons = new[] { item, Object.Instantiate(item), Object.Instantiate(item) };
                for (int i = 0; i < 3; i++)
                {
                    ingame.itemButtons[i].name = ((E.ConsumableItem)i).ToString();
                    ingame.itemButtons[i].transform.SetParent(ingame.itemContainer, false);
                }
                // The dive's "game_flow" constants: a jellyfish's life stages two and three (its life x 2 / k_2, / k_3).
                var flow = ScriptableObject.CreateInstance<ConstantContainer>();
                SetField(flow, "_setName", "game_flow");
                SetField(flow, "_list", new List<ConstantKeyValue> { new ConstantKeyValue { key = "k_2", value = 3f }, new ConstantKeyValue { key = "k_3", value = 1.5f } });
                SetField(Object.FindObjectOfType<ConstantContainerInitializer>(), "_container", flow);
                SoundManager.instance.bgm = new[] { Resources.Load<AudioClip>("Sound/BGM_Normal"), Resources.Load<AudioClip>("Sound/BGM_Start"), Resources.Load<AudioClip>("Sound/BGM_Tutorial") };
            });
            Engine.RegisterScene("Result", new Type[] { typeof(ResultManager), typeof(UIManager_Result), typeof(UI_Money), typeof(EndingResultManager), typeof(ResourceGain), typeof(UIItem_CatchFish), typeof(DeadFishManager), typeof(FishManager) }, () =>
            {
                // The result's list of caught fish (six rows, three NEW marks) and its gain effect.
                var result = Object.FindObjectOfType<UIManager_Result>();
                var row = Object.FindObjectOfType<UIItem_CatchFish>();
                row.transform.SetParent(result.scrollRect.content, false);
                result.catchFishItems = new[] { row }.Concat(Enumerable.Range(1, 5).Select(i => Object.Instantiate(row, result.scrollRect.content))).ToArray();
                result.newIconRTs = Parts<RectTransform>(result, 3);
                result.newIconTexts = result.newIconRTs.Select(rt => rt.gameObject.AddComponent<Text>()).ToArray();
                result.resourceGains = new[] { Object.FindObjectOfType<ResourceGain>() };
                // The dead fish's prefab (a body under 2D physics facing the fish's gathering point) and the walls it falls between.
                var deadFish = Resources.Load<GameObject>("DeadFish").AddComponentIfMiss<DeadFish>();
                deadFish.myCollider = deadFish.gameObject.AddComponentIfMiss<CapsuleCollider2D>();
                deadFish.myRigidbody = deadFish.gameObject.AddComponentIfMiss<Rigidbody2D>();
                deadFish.spriteRenderer = deadFish.gameObject.AddComponentIfMiss<SpriteRenderer>();
                deadFish.wayPointTr = Object.FindObjectOfType<FishManager>().transform;
                Object.FindObjectOfType<DeadFishManager>().srcDeadFishObject = deadFish.gameObject;
                var walls = Object.FindObjectOfType<ResultManager>();
                foreach (var (wall, x, y, size) in new[] { (walls.colliderTF_Left, -10f, 5f, new Vector2(1f, 12f)), (walls.colliderTF_Right, 10f, 5f, new Vector2(1f, 12f)), (walls.colliderTF_Bottom, 0f, -0.5f, new Vector2(21f, 1f)) })
                {
                    wall.SetParent(walls.colliderContainer.transform);
                    wall.position = new Vector3(x, y);
                    wall.gameObject.AddComponent<BoxCollider2D>().size = size;
                }
                walls.colliderContainer.SetActive(false);
            });
            Engine.RegisterScene("Collection", new Type[] { typeof(UIManager_Collection), typeof(UIManager), typeof(UICollectionPopup), typeof(SystemMessage), typeof(UIItem_Collection) }, () =>
            {
                // The collection's stage page (a cell with six fish lines) and the cells its five tabs index (three a tab), its tabs and the way back home.
                var collection = Object.FindObjectOfType<UIManager_Collection>();
                var cell = collection.scrollSnap.spotCell;
                cell.fishTexts = Parts<Text>(cell, 6);
                collection.fishes = new[] { cell }.Concat(Enumerable.Range(1, 14).Select(i => Object.Instantiate(cell, cell.transform.parent))).ToArray();
                collection.tabIconImages = Parts<Image>(collection, 5);
                collection.rewardTabObj = collection.tabIconImages.Select(x => x.gameObject).ToArray();
                collection.redDotTabObj = Parts<Transform>(collection, 5).Select(x => x.gameObject).ToArray();
                collection.cscs.stampTexts = Parts<Text>(collection.cscs, 10);
                collection.scrollSnap.itemList = new List<UIItem_Collection>();
                collection.bottleScrollSnap.itemList = new List<UIItem_Collection>();
                collection.gameObject.AddComponent<FlyIn>();
                UIManager.instance.mapWindow = new GameObject("mapWindow").AddComponent<UIManager_Sub>();
                UIManager.instance.uiOption = new GameObject("uiOption", typeof(UIManagerLobby));
            });
            Engine.RegisterScene("Aquarium", new Type[] { typeof(AquariumManager), typeof(AquariumCamera), typeof(AquariumShopCell), typeof(AquariumLevelRewardCell), typeof(AquariumLevelupPopup), typeof(AquariumTouchChecker), typeof(AquariumDeco), typeof(AquariumShopFilterCell), typeof(AquariumFishTalkBox), typeof(AquariumShopTabButtons) }, () =>
            {
                AquariumDecoTemplates();
                // The shop cell, the level reward cell and the level-up popup are the scene's templates (prefabs): a shop cell needs its "Button" child, the popup its 20 digit sprites.
                var cell = Object.FindObjectOfType<AquariumShopCell>();
                new GameObject("Button").AddComponent<Button>().transform.SetParent(cell.transform);
                SetField(Object.FindObjectOfType<AquariumShopPanel>(), "_cellPrefab", cell.gameObject);
                cell.gameObject.SetActive(false);
                var rewardCell = Object.FindObjectOfType<AquariumLevelRewardCell>();
                SetField(Object.FindObjectOfType<AquariumManagePopupLevelRewardScroll>(), "_prefab", rewardCell.gameObject);
                rewardCell.gameObject.SetActive(false);
                var levelup = Object.FindObjectOfType<AquariumLevelupPopup>();
                SetField(levelup, "_digitSprites", new Sprite[20]);
                levelup.gameObject.SetActive(false);
                Object.FindObjectOfType<AquariumGetExpPopup>().gameObject.SetActive(false);
            });
            Engine.RegisterScene("Ending", new Type[] { typeof(EndingCreditScene), typeof(EndingCreditSceneSkipper), typeof(Camera) }, () =>
            {
                // Three backgrounds (each with its wave) and two of the jumping fish.
                var ending = Object.FindObjectOfType<EndingCreditScene>();
                foreach (string name in new[] { "_sunsetBackground", "_nightBackground", "_dayBackground" })
                {
                    var field = typeof(EndingCreditScene).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                    var wired = (Component)field.GetValue(ending);
                    if (wired != null) Object.DestroyImmediate(wired.gameObject);
                    var go = new GameObject(name);
                    go.SetActive(false);
                    go.transform.SetParent(ending.transform, false);
                    var wave = Parts<EndingWave>(go.GetComponent<Transform>(), 1)[0];
                    var sprite = wave.gameObject.AddComponent<SpriteRenderer>();
                    sprite.sprite = Resources.Load<Sprite>("Ending/wave");
                    SetField(wave, "_spriteRenderer", sprite);
                    var background = go.AddComponent<EndingBackground>();
                    SetField(background, "_wave", wave);
                    SetField(background, "_allSprites", new[] { sprite });
                    field.SetValue(ending, background);
                    go.SetActive(name == "_dayBackground");
                }
                var fishes = Parts<EndingFish>(ending, 2);
                fishes[0].name = "fish_00301";
                fishes[1].name = "fish_00302";
                SetField(ending, "_fishes", fishes.ToList());
            });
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

        static GameObject Prefab(HarpoonGun gun, int pivots)
        {
            gun.ropeShootPivots = new Transform[pivots];
            for (int i = 0; i < pivots; i++)
            {
                gun.ropeShootPivots[i] = new GameObject("RopeShootPivot").transform;
                gun.ropeShootPivots[i].SetParent(gun.transform, false);
            }
            gun.gameObject.SetActive(false);
            return gun.gameObject;
        }

        // The special stage's parts: its controller, the background with the boss's anchors and paths (it wakes up
        // at the bottom left and leaves to the left), the spotlight on the camera, the distortion panel the boss finds by
        // name, the eel factory, and the boss prefab (kept under an inactive holder, pooled under its fish file name): a
        // head and five body parts (Node_0 to Node_5, 1.5 apart, each a snake segment with a box collider), its faces.
        static void Nyantlantis()
        {
            new GameObject("NyantlantisController").AddComponent<NyantlantisController>().SetFishFactory(FishFactory.Instance);
            new GameObject("LeviathanFishFactory").AddComponent<LeviathanFishFactory>();
            var background = Object.Instantiate(Resources.Load<NyantlantisBackground>("NyantlantisBackground"));
            Func<string, object> field = name => typeof(NyantlantisBackground).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(background);
            var wakeup = (DG.Tweening.DOTweenPath)field("_leviathanWakeupPath");
            wakeup.id = "pos";
            wakeup.transform.position = new Vector3(-4f, -6f);
            wakeup.wps = new List<Vector3> { new Vector3(-3f, -6f) };
            ((Transform)field("_leviathanStartTransform")).position = new Vector3(-6f, -6f);
            background.LeviathnOutPath.transform.position = new Vector3(0f, -6f);
            background.LeviathnOutPath.wps = new List<Vector3> { new Vector3(-12f, -6f) };
            background.LeviathnOutPath.duration = 6f;
            Camera.main.gameObject.AddComponent<ProbabilitySpotLight>();
            Object.FindObjectOfType<ClickDistortPanel>().name = "UI_Back_test";

            var holder = new GameObject("Prefabs");
            holder.SetActive(false);
            var boss = Object.Instantiate(Resources.Load<Leviathan>("Leviathan"), holder.transform);
            var parts = new List<LeviathanPart>();
            var bodies = new List<SnakeBody>();
            for (int i = 0; i < 6; i++)
            {
                var part = i == 0 ? (LeviathanPart)Object.Instantiate(Resources.Load<LeviathanHead>("LeviathanHead"), boss.transform) : Object.Instantiate(Resources.Load<LeviathanBody>("LeviathanBody"), boss.transform);
                part.name = "Node_" + i;
                part.transform.localPosition = new Vector3(1.5f * i, 0f);
                Action<string, object> partField = (name, value) => typeof(LeviathanPart).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(part, value);
                partField("_hitRenderers", new[] { part.gameObject.AddComponent<SpriteRenderer>() });
                var collider = part.gameObject.AddComponent<BoxCollider2D>();
                collider.size = new Vector2(1.5f, 1f);
                partField("_collider", collider);
                if (part is LeviathanBody) SetField(part, "_finTransforms", new[] { new GameObject("Fin").transform });
                var segment = part.gameObject.AddComponent<SnakeBody>();
                var tail = new GameObject("Tail").transform;
                tail.SetParent(part.transform, false);
                tail.localPosition = new Vector3(0.75f, 0f);
                SetField(segment, "_tailTrasnform", tail);
                parts.Add(part);
                bodies.Add(segment);
            }
            SetField(parts[0], "_others", parts.Skip(1).ToList());
            SetField(boss, "_parts", parts);
            SetField(typeof(Leviathan).GetField("_snakeConnecter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(boss), "_bodies", bodies);
            var faceType = typeof(Leviathan).GetNestedType("LeviathanFaceSpriteSet", BindingFlags.NonPublic);
            var faces = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(faceType));
            foreach (Leviathan.Emotion emotion in Enum.GetValues(typeof(Leviathan.Emotion)))
            {
                object face = Activator.CreateInstance(faceType);
                faceType.GetField("emotion").SetValue(face, emotion);
                faceType.GetField("normalSprite").SetValue(face, Resources.Load<Sprite>("Leviathan/face_" + emotion));
                faces.Add(face);
            }
            SetField(boss, "_spriteSets", faces);
            // The pool's copies made from the placeholder at the start give way to this prefab.
            (ResourceManager.instance.m_originalResources ??= new Dictionary<string, Object>())["Leviathan"] = boss.gameObject;
            ResourceManager.instance.m_resourcePool?.Remove("Leviathan");
        }

        // n children of the owner, each holding a T (the parts a scene file would list in an array).
        static T[] Parts<T>(Component owner, int n) where T : Component
        {
            var parts = new T[n];
            for (int i = 0; i < n; i++)
            {
                var go = new GameObject(typeof(T).Name + i);
                go.transform.SetParent(owner.transform, false);
                parts[i] = go.AddComponent<T>();
            }
            return parts;
        }

        // Sets a serialized field no code sets, as the scene file would.
        // The aquarium's decorations, backgrounds, tabs and tutorial: the deco, filter cell and fish talk box
        // templates (prefabs, kept under an inactive holder), one deco/background prefab per table row, three shop
        // tabs, the shop's deco previews and the tutorial's steps.
        static void AquariumDecoTemplates()
        {
            var holder = new GameObject("Prefabs");
            holder.SetActive(false);
            var deco = Object.FindObjectOfType<AquariumDeco>();
            var filterCell = Object.FindObjectOfType<AquariumShopFilterCell>();
            var talkBox = Object.FindObjectOfType<AquariumFishTalkBox>();
            foreach (Component c in new Component[] { deco, filterCell, talkBox }) c.transform.SetParent(holder.transform);
            SetField(filterCell, "_button", filterCell.gameObject.AddComponent<Button>());
            var decoFactory = Object.FindObjectOfType<AquariumDecoFactory>();
            SetField(decoFactory, "_defaultDeco", deco.gameObject);
            SetField(decoFactory, "_decoPrefab", deco.gameObject);
            SetField(Object.FindObjectOfType<AquariumShopFilterListPanel>(), "_buttonPrefab", filterCell.gameObject);
            var fishFactory = Object.FindObjectOfType<AquariumFishFactory>();
            SetField(fishFactory, "_fishTalkBoxPrefab", talkBox.gameObject);
            ((GameObject)typeof(AquariumFishFactory).GetField("_fishPrefab", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fishFactory)).AddComponent<CircleCollider2D>();
            var manager = Object.FindObjectOfType<AquariumManager>();
            var decoPreviews = (Transform)typeof(AquariumShopDecoInfoPanel).GetField("_decoPrefabRoot", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Object.FindObjectOfType<AquariumShopDecoInfoPanel>());
            var decoPrefabs = new List<GameObject>();
            foreach (string name in new[] { "deco_rock", "deco_plant", "deco_shell" })
            {
                var prefab = new GameObject(name).AddComponent<AquariumDecoPrefab>();
                prefab.transform.SetParent(holder.transform);
                SetField(prefab, "_sprites", new List<SpriteRenderer> { prefab.gameObject.AddComponent<SpriteRenderer>() });
                prefab.gameObject.AddComponent<EdgeCollider2D>().points = new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f), new Vector2(-0.5f, -0.5f) };
                decoPrefabs.Add(prefab.gameObject);
                new GameObject(name).transform.SetParent(decoPreviews);
            }
            SetField(typeof(AquariumManager).GetField("_decoPrefabContainer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager), "_prefabs", decoPrefabs);
            var bgContainer = new GameObject("_bgPrefabContainer").AddComponent<AquariumPrefabContainer>();
            bgContainer.transform.SetParent(manager.transform);
            var bgPrefab = new GameObject("bg_reef");
            bgPrefab.transform.SetParent(holder.transform);
            SetField(bgContainer, "_prefabs", new List<GameObject> { bgPrefab });
            SetField(manager, "_bgPrefabContainer", bgContainer);
            var tab = Object.FindObjectOfType<AquariumShopTabButtons>();
            tab.gameObject.AddComponent<Button>();
            tab.gameObject.AddComponent<CanvasGroup>();
            SetField(Object.FindObjectOfType<AquariumShopTabPanel>(), "_buttons", new[] { tab, Object.Instantiate(tab, tab.transform.parent), Object.Instantiate(tab, tab.transform.parent) });
            SetField(manager, "_tutorialSequences", new List<AquariumTutorialSequence> {
                new AquariumTutorialSequence { showTalkbox = true, talkboxTextKey = 741, endType = AquariumTutorialEndSeqType.touchAny },
                new AquariumTutorialSequence { showTalkbox = true, talkboxTextKey = 742, endType = AquariumTutorialEndSeqType.touchAny },
                new AquariumTutorialSequence { showTalkbox = true, talkboxTextKey = 743, endType = AquariumTutorialEndSeqType.time, endTime = 1f } });
        }

        static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
        }

        // The home menus: ten language buttons, a music bar besides the effects bar, the store's gear
        // and remove-ad items (the store popup's content), three rank rows, three currency marks, and two costumes
        // on the costume carousel (the costume root the home screen opens).
        static void HomeMenus()
        {
            // The menus' GameManager (presses, popups, language) runs none of the dive's start.
            var game = new GameObject("GameManager").AddComponent<GameManager>();
            game.enabled = false;
            game.popupManager = game.gameObject.AddComponent<PopupManager>();
            var option = Object.FindObjectOfType<OptionPanel>();
            option.languageButtons = Children<Button>(option, 10);
            option.languageButtonImages = Children<Image>(option, 10);
            typeof(OptionPanel).GetField("languageFlagRects", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(option, Children<RectTransform>(option, 10));
            option.audioProgressBar_BGM = Object.Instantiate(option.audioProgressBar_SFX, option.transform);
            option.audioProgressBar_BGM.type = E.AudioType.BGM;
            option.audioProgressBar_BGM.name = "audioProgressBar_BGM";
            RankRows();
            var iap = Object.FindObjectOfType<IAPPanel>(true);
            iap.restoreBtnImage.gameObject.AddComponent<Button>();
            iap.iapItems_removeAd.item = E.IAPItem.RemoveAD;
            iap.iapItems_removeAd2.item = E.IAPItem.RemoveAD2;
            iap.iapItems = new[] { Object.Instantiate(iap.iapItems_removeAd, iap.scrollRect.content) };
            iap.iapItems[0].item = E.IAPItem.Gear_0;
            var costume = Object.FindObjectOfType<UICostumePopup>();
            costume.currencyImages = Children<Image>(costume, 3);
            var look = Object.FindObjectOfType<UIItem_Costume>();
            look.transform.SetParent(costume.scrollSnap.transform, false);
            costume.scrollSnap.itemList = new List<UIItem_Costume> { look, Object.Instantiate(look, look.transform.parent) };
            for (int i = 0; i < costume.scrollSnap.itemList.Count; i++)
            {
                costume.scrollSnap.itemList[i].name = "UIItem_Costume" + i;
                costume.scrollSnap.itemList[i].gameObject.AddComponent<Button>().onClick.AddListener(costume.scrollSnap.itemList[i].OnClick_Character);
            }
            costume.scrollSnap.sizeCurve = AnimationCurve.Linear(0f, 1f, 1f, 0.8f);
            Object.FindObjectOfType<UIManager_Sub>().calcuvatorRoot = costume.gameObject;
            costume.gameObject.SetActive(false);
            Object.FindObjectOfType<PopupStore>().content = iap.gameObject;
            Object.FindObjectOfType<UIManager_Home>().promotionPopup.gameObject.SetActive(false);
            iap.gameObject.SetActive(false);
        }

        // The rank panel's three rows.
        static void RankRows()
        {
            var rank = Object.FindObjectOfType<RankPanel>();
            var row = Object.FindObjectOfType<UIItem_Rank>();
            row.transform.SetParent(rank.transform, false);
            rank.rankList = new List<UIItem_Rank> { row, Object.Instantiate(row, rank.transform), Object.Instantiate(row, rank.transform) };
            rank.gameObject.SetActive(false);
        }

        // The title's consent popups: the privacy row and the two confirm buttons stand on their own, and the
        // agreement popup waits hidden beside the consent popup until an under-age year opens it; the dormant notice
        // waits hidden with its message text, its confirm button wired to OnClick_Confirm; the title's character is
        // what the after-ending title replaces.
        static void TitlePopups(UIManager_Title title)
        {
            var agreement = Object.FindObjectOfType<UserAgreementPopup>(true);
            SetField(agreement, "_personalInfoCheckEntry", Own<GdprPopupCheckEntry>(agreement, "_personalInfoCheckEntry"));
            SetField(agreement, "_confirmButton", Own<DimmableButton>(agreement, "_confirmButton"));
            var birthYear = Object.FindObjectOfType<BirthYearCheckPopup>(true);
            SetField(birthYear, "_confirmButton", Own<DimmableButton>(birthYear, "_confirmButton"));
            var years = Object.FindObjectOfType<BirthYearScroll>(true).transform;
            years.Find("_scrollRect").GetComponent<ScrollRect>().content = (RectTransform)years.Find("_scroll/_content");
            agreement.transform.SetParent(title.transform, false);
            agreement.gameObject.SetActive(false);
            var dormant = Object.FindObjectOfType<DormantPopup>(true);
            var body = (RectTransform)typeof(DormantPopup).GetField("rtBody", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dormant);
            new GameObject("message").AddComponent<Text>().transform.SetParent(body, false);
            var confirm = (DimmableButton)typeof(DormantPopup).GetField("confirmButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dormant);
            confirm.BtnDefault.onClick.AddListener(dormant.OnClick_Confirm);
            dormant.gameObject.SetActive(false);
            SetField(title, "_beforeEndingTitleObjects", new List<GameObject> { title.characterRT.gameObject });
            var afterEnding = Object.FindObjectOfType<AfterEndingTitle>(true);
            SetField(afterEnding, "_notShowUntilStartObjects", new List<GameObject> { Children<Image>(afterEnding, 1)[0].gameObject });
        }

        // A part of its own under the owner, made from its placeholder prefab.
        static T Own<T>(Component owner, string name) where T : Component
        {
            T part = Object.Instantiate(Resources.Load<T>(name), owner.transform);
            part.name = name;
            return part;
        }

        static T[] Children<T>(Component owner, int count) where T : Component
        {
            var list = new T[count];
            for (int i = 0; i < count; i++)
            {
                var child = new GameObject(typeof(T).Name + i);
                child.transform.SetParent(owner.transform, false);
                list[i] = child.GetComponent<T>() ?? child.AddComponent<T>();
            }
            return list;
        }
        // The home creatures: each costume's animator under its character, joined by the initializer to a button of its own.
        static void HomeCreatures()
        {
            var costumes = new (E.CostumeType id, Type animator)[] { (E.CostumeType.Default, typeof(HomeCostumeDefaultAnimator)), (E.CostumeType.Art, typeof(HomeArtAnimator)), (E.CostumeType.Alien, typeof(HomeAlienAnimator)), (E.CostumeType.Chashire, typeof(HomeCheshireAnimator)), (E.CostumeType.Tiger, typeof(HomeCostumeTigerAnimator)), (E.CostumeType.Pirate, typeof(HomePirateAnimator)), (E.CostumeType.Mermaid, typeof(HomeMermaidAnimator)) };
            var initializer = Object.FindObjectOfType<HomeCostumeCharacterInitializer>();
            var infos = (List<HomeCostumeInfo>)typeof(HomeCostumeCharacterInitializer).GetField("_infos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(initializer);
            HomeCostumeButton first = Object.FindObjectOfType<HomeCostumeButton>();
            foreach (var costume in costumes)
            {
                var character = new GameObject("creature_" + costume.id);
                ((Component)Object.FindObjectOfType(costume.animator)).transform.SetParent(character.transform, false);
                var button = first ?? new GameObject("HomeCostumeButton_" + costume.id).AddComponent<HomeCostumeButton>();
                first = null;
                infos.Add(new HomeCostumeInfo { id = costume.id, button = button, character = character.AddComponent<HomeCostumeCharacter>() });
            }
        }
    }
}
