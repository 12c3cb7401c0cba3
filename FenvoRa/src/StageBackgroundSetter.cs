/*
 * Sets up and animates a three-layer parallax background. Start fills each layer's bush, grass and
 * pebble sprites and the fish from an additional stage atlas, choosing a branch by resource
 * initialization, the inspector flag and editor mode. Update moves the layers with the camera
 * every frame, keeps the character shadow under the projectile and applies coral timing once.
 * Sprite keys join an atlas prefix, an element name and a 1-based index; ApplyBg swaps the layers
 * to another atlas.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageBackgroundSetter : MonoBehaviour
{
    /// <summary>
    /// 에셋번들로부터 이미지를 가져오는지. true면 가져옴. false면 에디터에서 등록된 값을 사용함.
    /// </summary>
    [SerializeField]
    bool _getAtlasFromResource;

    /// <summary>
    /// When true, the next Update sets coral playback offsets once and clears this flag.
    /// </summary>
    [SerializeField]
    bool _setCoralSpeed;

    [SerializeField]
    List<Sprite> _fishShadowSprites;

    /// <summary>
    /// Prefix of every sprite key, the atlas name plus an underscore; a prefix P gives keys Pbush1
    /// to Pbush3.
    /// </summary>
    string atlasName;

    public SpriteRenderer[] fishs;

    public Animator[] coralAnimators;

    public DepthLayer[] layers;

    public SpriteRenderer characterShadow;

    public GameObject brokenShip;

    public SpriteRenderer bigFishShadow;

    public bool isBigfishReady;

    void Awake()
    {
        // Only the first two coral animators are hidden here; SetLayerPos shows all three.
        coralAnimators[0].gameObject.SetActive(false);
        coralAnimators[1].gameObject.SetActive(false);
    }

    IEnumerator Start()
    {
        //if it can get atlas from asset bundles, get them from asset bundles. else get atlas from inspector.
        if (ResourceManager.IsInitialized && _getAtlasFromResource)
        {
            atlasName = ResourceManager.GetAdditionalStageAtlas().name + "_";

            for (int i = 0; i < 3; i++)
            {
                layers[i].bushes.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "bush" + (i + 1));
                layers[i].grasses.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "grass" + (i + 1));
                layers[i].pebbles.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "pebble" + (i + 1));
            }
            for (int j = 0; j < 3; j++)
            {
                // Missing fish renderers are created only in this branch; the build branch below
                // uses fishs[j] as assigned.
                if (fishs[j] == null)
                { // when there's no fish renderer, create one.
                    fishs[j] = new GameObject("fish" + (j + 1)).AddComponent<SpriteRenderer>();
                    fishs[j].sortingOrder = 137;
                }
                fishs[j].sprite = ResourceManager.GetAdditionalStageImage(atlasName + "fish" + (j + 1));
            }
        }
        else
        {
            //inspector를 사용할 때
            if (Application.isEditor)
            {
                Debug.Log("<color=cyan> StageBackgroundSetter : using inspector </color>");
                // In the editor no sprites are loaded, so the inspector's sprites stay; the prefix
                // is set only when the resource flag is off, otherwise it is empty.
                atlasName = _getAtlasFromResource == false ? ResourceManager.GetAdditionalStageAtlas().name + "_" : string.Empty;
            }
            else if (ResourceManager.IsInitialized)
            {//인스펙터 사용 안 하고 번들에서 불러왔을 때
                atlasName = ResourceManager.GetAdditionalStageAtlas().name + "_";

                for (int i = 0; i < 3; i++)
                {
                    layers[i].bushes.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "bush" + (i + 1));
                    layers[i].grasses.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "grass" + (i + 1));
                    layers[i].pebbles.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "pebble" + (i + 1));
                }
                for (int j = 0; j < 3; j++)
                {
                    // Only this branch starts MoveFish, one coroutine per fish.
                    fishs[j].sprite = ResourceManager.GetAdditionalStageImage(atlasName + "fish" + (j + 1));

                    //물고기 swim 애니메이션
                    StartCoroutine(MoveFish(fishs[j]));
                }
            }
            else
            {
                //빌드.. 하는데 번들이 없으면 튕김을 방지하기 위해 0세계 이미지로 고정함
                atlasName = "adstage_00_";
            }
        }

        yield return null;
    }

    /// <summary>
    /// Swims a fish between world x 1 and -1, picking a new step of 0.007 to 0.012 for each round
    /// trip; the step is per frame, so at 0.01 a 2-unit crossing takes 200 frames whatever the
    /// frame rate.
    /// </summary>
    IEnumerator MoveFish(SpriteRenderer fish)
    {
        float fishSpeed;
        while (true)
        {
            fishSpeed = UnityEngine.Random.Range(0.007f, 0.012f);
            fish.transform.localScale = new Vector3(fish.transform.localScale.x, 1f, 1f);
            for (; fish.transform.position.x < 1f; fish.transform.position = fish.transform.position + new Vector3(fishSpeed, 0f, 0f))
            {
                yield return null;
            }
            // A y scale of -1 mirrors the sprite for the leftward leg.
            fish.transform.localScale = new Vector3(fish.transform.localScale.x, -1f, 1f);
            for (; fish.transform.position.x > -1f; fish.transform.position = fish.transform.position - new Vector3(fishSpeed, 0f, 0f))
            {
                yield return null;
            }
            yield return null;
        }
    }

    /// <summary>
    /// 넘겨받은 이미지로 빅피쉬 그림자를 등장시킴.
    /// </summary>
    /// <param name="sprite">넘겨받은 스프라이트.</param>
    /// <param name="material">넘겨받은 스프라이트의 material.</param>
    public void AppearBigFish(Sprite sprite, Material material)
    {
        bigFishShadow.sprite = sprite;
        bigFishShadow.material = material;

        //MoveBigFish()보다 코루틴을 한번 거치는데 내부에 다른 조건문이 없으니까 여기서 돌려주는게 나을듯.
        bigFishShadow.transform.position = new Vector3(-1.1f, -3.3f, 0f);

        StartCoroutine(MoveBigFish());
    }

    /// <summary>
    /// Moves the big fish right by 0.0075 per frame from -1.1 to 1.42 (about 336 frames), waits 7
    /// to 11 s, mirrors it and returns at 0.005 per frame (about 504 frames), waits 13 to 18 s,
    /// then starts a new copy of itself, so the loop never ends.
    /// </summary>
    IEnumerator MoveBigFish()
    {
        SpriteRenderer bigfish = bigFishShadow;

        //첫 게임 플레이이니까 예쁘게 보이는 곳에서 시작하자.
        bigfish.transform.position = new Vector3(-1.1f, -3.3f, 0f);
        bigfish.transform.localScale = new Vector3(bigfish.transform.localScale.x, 1f, 1f);
        while (bigfish.transform.position.x < 1.42f)
        {
            yield return null;
            bigfish.transform.position = bigfish.transform.position + new Vector3(0.0075f, 0, 0);
        }
        yield return new WaitForSeconds(7f + (UnityEngine.Random.value * 4));
        bigfish.transform.localScale = new Vector3(bigfish.transform.localScale.x, -1f, 1f);
        while (bigfish.transform.position.x > -1.1f)
        {
            yield return null;
            bigfish.transform.position = bigfish.transform.position - new Vector3(0.005f, 0, 0);
        }
        //뒷배경은 첫번째 이외엔 잘 안보이니까 끝에서 멈추자. 덤으로 다음 빅피쉬가 시작하는 위치이기도 함.
        yield return new WaitForSeconds(13f + (UnityEngine.Random.value * 5));
        StartCoroutine(MoveBigFish());
    }

    /// <summary>
    /// 생길 위치를 넘겨주면 생겨남.
    /// </summary>
    /// <param name="pos"> 레이어가 놓일 기준 위치. </param>
    public void SetLayerPos(Vector3 pos)
    {
        // Layer 0 pebbles take x from the camera and y from pos.y plus 1.7, so pos.y = 0 gives y =
        // 1.7.
        layers[0].pebbles.transform.position = new Vector3(Camera.main.transform.position.x * 0.1f - 1.8f, pos.y - 1f + 2.7f, 121.35f);

        for (int i = 0; i < 3; i++)
        {
            coralAnimators[i].gameObject.SetActive(true);
        }
    }

    IEnumerator CoMakeBubbleLoop()
    {
        yield return null;
    }

    /// <summary>
    /// Parallax: layers 0, 1 and 2 follow the camera at 0.1, 0.25 and 0.44 of its x and y, so a
    /// camera at x = 10 puts them at 1, 2.5 and 4.4; within each layer bushes, grasses and pebbles
    /// sit one unit apart in z.
    /// </summary>
    private void Update()
    {
        Transform origin = Camera.main.transform;
        layers[0].pebbles.transform.position = new Vector3(Camera.main.transform.position.x * 0.1f, origin.position.y * 0.1f + 2.7f, 121.35f);
        layers[1].pebbles.transform.position = new Vector3(Camera.main.transform.position.x * 0.25f, origin.position.y * 0.25f - 0.022f, 124.65f);
        layers[2].pebbles.transform.position = new Vector3(Camera.main.transform.position.x * 0.44f, origin.position.y * 0.44f, 127.95f);

        layers[0].grasses.transform.position = new Vector3(Camera.main.transform.position.x * 0.1f, origin.position.y * 0.1f + 2.7f, 120.35f);
        layers[1].grasses.transform.position = new Vector3(Camera.main.transform.position.x * 0.25f, origin.position.y * 0.25f - 0.027f, 123.65f);
        layers[2].grasses.transform.position = new Vector3(Camera.main.transform.position.x * 0.44f, origin.position.y * 0.44f, 126.95f);

        layers[0].bushes.transform.position = new Vector3(Camera.main.transform.position.x * 0.1f, origin.position.y * 0.1f + 2.7f, 119.35f);
        layers[1].bushes.transform.position = new Vector3(Camera.main.transform.position.x * 0.25f, origin.position.y * 0.25f - 0.021f, 122.65f);
        layers[2].bushes.transform.position = new Vector3(Camera.main.transform.position.x * 0.44f, origin.position.y * 0.44f, 125.95f);

        // Fish positions are written every frame: x -1.83, y at 0.75 of the camera y plus 41.4,
        // and z one unit apart per fish.
        fishs[0].transform.position = new Vector3(-1.83f, origin.position.y * 0.75f + 1.4f + 40f, 123.95f);
        fishs[1].transform.position = new Vector3(-1.83f, origin.position.y * 0.75f + 1.4f + 40f, 124.95f);
        fishs[2].transform.position = new Vector3(-1.83f, origin.position.y * 0.75f + 1.4f + 40f, 125.95f);

        //캐릭터 그림자 추종
        if (ProjectileResisterMain.ProjectileTransform != null)
        {
            // Shadow y doubles the height above -8 and subtracts 4.65: a projectile at y = -8
            // gives -4.65, and at y = -6 it gives -0.65.
            characterShadow.transform.position = new Vector3(ProjectileResisterMain.ProjectileTransform.position.x, 2 * (ProjectileResisterMain.ProjectileTransform.position.y + 8f) /*음수라서 -저렇게 더해줌*/ - 4.65f, 0);
        }

        if (_setCoralSpeed)
        {
            // Each coral is frozen, jumped to a normalized time (1 for the first, 0.5 for the
            // others) and resumed at 1.2x, which offsets their cycles; it runs once because the
            // flag is cleared.
            coralAnimators[0].speed = 0;
            coralAnimators[0].Play("s3_coral_visible", 0, 1);
            coralAnimators[0].speed = 1.2f;

            coralAnimators[1].speed = 0;
            coralAnimators[1].Play("s3_coral_visible", 0, 0.5f);
            coralAnimators[1].speed = 1.2f;

            coralAnimators[2].speed = 0;
            coralAnimators[2].Play("s3_coral_visible", 0, 0.5f);
            coralAnimators[2].speed = 1.2f;

            _setCoralSpeed = false;
        }
    }

    /// <summary>
    /// Uses the sprites of the given background for the three layers.
    /// </summary>
    public void ApplyBg(StageData.BgInfo bgInfo)
    {
        // Reloads only the three layers from the given atlas; fish keep their current sprites.
        atlasName = bgInfo.atlasName + "_";
        for (int i = 0; i < 3; i++)
        {
            layers[i].bushes.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "bush" + (i + 1));
            layers[i].grasses.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "grass" + (i + 1));
            layers[i].pebbles.sprite = ResourceManager.GetAdditionalStageImage(atlasName + "pebble" + (i + 1));
        }
    }
}
