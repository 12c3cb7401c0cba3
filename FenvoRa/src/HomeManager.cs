/*
 * Holds the home scene's singleton, shows ship warnings and closes the stage when the home object
 * is destroyed. Notification can show the frozen-engine message (0) and the no-fuel message (1) in
 * the same call. OnDestroy ends the stage and saves the missions only while a StageManager still
 * exists.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class HomeManager : MonoBehaviour
{
    #region [singleton]

    static HomeManager _instance;
    public static HomeManager instance
    {
        get
        {
            return _instance;
        }
    }

    #endregion

    public HomeCharacter homeCharacter;
    public ShipObject shipObject;
    public TalkBox upgradeEnableTalkbox;
    public GameObject upgradeEnableOutline;
    public SpriteRenderer mailBoxSpriteRenderer;
    public TalkBox mailTalkbox;

    public Dictionary<int, Fish.Info> fishInfoDic = new Dictionary<int, Fish.Info>();
    public List<int> fishIdList = new List<int>();

    /// <summary>
    /// A second copy logs the GameManager message and returns, leaving the first as instance.
    /// </summary>
    private void Awake()
    {
        // singleton
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Debug.LogError("GameManager singleton fail");
            return;
        }
    }

    /// <summary>
    /// 현재 배가 빙하상태이면 알림문구 뜨게함
    /// notificationType으로 상황별로 다른 문구 나타낼 수 있음
    /// 0은 잼핌니다 상태, 1은 연료 부족한 상태
    /// </summary>
    public void Notification()
    {
        if (shipObject.engineState == E.EngineState.FROZEN)
        {
            shipObject.effectParticle.SetActive(false);
            shipObject.ignitionObj.SetActive(false);
            shipObject.Notification(0);
        }

        // This check is separate from the frozen case, so a frozen ship with no fuel gets both
        // messages.
        if (shipObject.fuelCount <= 0)
        {
            shipObject.Notification(1);
        }
    }

    private void OnDestroy()
    {
        if (StageManager.instance != null)
        {
            StageManager.instance.EndStage();
            FindObjectOfType<MissionManager>().SaveDataSet();
        }
    }
}
