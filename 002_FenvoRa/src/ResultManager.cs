using System.Collections;

using System.Collections.Generic;

using System.Runtime.CompilerServices;


using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;



// ResultManager.cs 파일의 클래스 선언부

public class ResultManager : MonoBehaviour

{

    private Color oceanColor;

    private Color bestColor;

    public SpriteRenderer undergroundBg;

    public SpriteRenderer undergroundLight;

    public SpriteRenderer characterSpriteRenderer;

    public GameObject waterSplashObj;

    public ShipObject shipObject;

    public Transform ropePivot;

    public IslandDirector islandDircetor;

    public Rope rope;

    public DeadFishManager deadFishManager;

    private bool isShipFront;

    public GameObject colliderContainer;

    public Transform colliderTF_Left;

    public Transform colliderTF_Right;

    public Transform colliderTF_Bottom;

    public List<int> catchInfoIdList;

    /// <summary>
    /// SerializeField lets these private objects be assigned in the Inspector while staying hidden
    /// from other scripts.
    /// </summary>
    [SerializeField] private GameObject _waveContainerObject;

    [SerializeField] private GameObject _undergroundObject;

    [SerializeField] private GameObject _backgroundObject;

    public Dictionary<int, UIItem_CatchFish.Info> catchInfoDic;

    /// <summary>
    /// Total sale value of the catch, kept as a whole number.
    /// </summary>
    private int totalPrice;

    /// <summary>
    /// Size of the largest fish caught, used to pick the best catch.
    /// </summary>
    private float bestSize;



    void Awake()

    {

    }

    

    /// <summary>
    /// Because Start returns IEnumerator, Unity runs it as a coroutine, so the result sequence can
    /// wait across frames after the scene loads.
    /// </summary>
    IEnumerator Start()

    {

        return null;

    }



    void SetCollider()

    {

    }



    void StartUnderGrounBgColorAnimation(float duration)

    {

    }



    void BindCatchedFishToScrollRect()

    {

    }



    void SetFishCountInfosToUi()

    {

    }



    IEnumerator CoNewIconLoop()

    {

        return null;

    }



    IEnumerator CoResult()

    {

        return null;

    }

}
