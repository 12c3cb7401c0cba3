using System;
using System.Collections;
using DG.Tweening;
using static E;
using UnityEngine;

public class BrotherCharacter : MonoBehaviour
{
	[Header("캐릭터")] public Transform myTransform;

	public Animator myAnimator;
	public SpriteRenderer spriteRenderer;
	public TalkBox talkBox;
	public GameObject fishIconObj;
	public GameObject adIconObj;
	public GameObject ExclamationObj;
	public GameObject twinkleParticleObj;
	public ResourceGain resourceGain;
	public GameObject heartParticle;

	private bool isSleep;
	private Coroutine _refresh;
	private bool isComplete;

	private void Awake()
	{
	}

	private void Start()
	{
		Refresh();
	}

	public void Refresh()
	{
		if (_refresh != null)
			StopCoroutine(_refresh);
		_refresh = StartCoroutine(CoRefresh());
	}

	private IEnumerator CoRefresh()
	{
		fishIconObj.SetActive(false);
		adIconObj.SetActive(false);
		yield break;
	}
	
	public void Sleep()
	{
		if (_refresh != null)
			StopCoroutine(_refresh);
		_refresh = StartCoroutine(CoSleep());
	}

	public void Touch()
	{
		if (_refresh != null)
			StopCoroutine(_refresh);
		_refresh = StartCoroutine(CoTouch());
	}

	public void Suprise()
	{
		if (_refresh != null)
			StopCoroutine(_refresh);

		_refresh = StartCoroutine(CoSurprise());
	}

	private IEnumerator CoSurprise()
	{
		int actionIndex = UnityEngine.Random.Range(0, 100) % 4;
		myAnimator.SetInteger("Action_Type", actionIndex);

		switch (actionIndex)
		{
			case 0:
				SoundManager.Get().PlaySFX(DataArrayByRawMaster<SoundMaster>.Get<SoundMaster>(90));

				while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("action_heart"))
					yield return null;

				while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
					yield return null;
				break;
			case 1:
				SoundManager.Get().PlaySFX(DataArrayByRawMaster<SoundMaster>.Get<SoundMaster>(90));

				while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("action_heart")) yield return null;
				while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle")) yield return null;
				break;
			case 2:
				SoundManager.Get().PlaySFX(DataArrayByRawMaster<SoundMaster>.Get<SoundMaster>(90));

				while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("action_smile"))
					yield return null;
				while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
					yield return null;
				break;
			case 3:
				SoundManager.Get().PlaySFX(DataArrayByRawMaster<SoundMaster>.Get<SoundMaster>(90));

				while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("action_smile"))
					yield return null;
				while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
					yield return null;
				break;
		}

		myAnimator.SetFloat("Speed_Parameter", 1f);
		myAnimator.SetInteger("Action_Type", -1);
	}

	private IEnumerator CoTouch()
	{
		SoundManager.Get().PlaySFX(DataArrayByRawMaster<SoundMaster>.Get<SoundMaster>(90));
		myAnimator.SetInteger("Action_Type", 0);
		heartParticle.SetActive(true);
		adIconObj.SetActive(false);
		fishIconObj.SetActive(false);

		while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("action_heart"))
			yield return null;
		while (!myAnimator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
			yield return null;

		heartParticle.SetActive(false);
		myAnimator.SetFloat("Speed_Parameter", 1f);
		myAnimator.SetInteger("Action_Type", -1);
	}

	private void ShowTalkbox(float time = -1f, MissionState state = MissionState.None)
	{
		if (talkBox != null)
		{
			talkBox.Show(time, state);
		}
	}

	private void HideTalkbox()
	{
		if (talkBox != null)
		{
			talkBox.Hide();
		}
	}

	private IEnumerator CoSleep()
	{
		ShowTalkbox();

		while (GetRestTime(TimeManager.GetServerTime().ToLocalTime()) != "05:00")
		{
			bool hasSkip = CheatManager.instance != null && CheatManager.instance.TutorialSkip;
#if SRDEBUG_ENABLED
			hasSkip = hasSkip || CheatManager.instance != null && CheatManager.instance.NoRefreshTime;
#endif
			if (TutorialManager.instance.CheckCompleteTutorial(TutorialKey.Fishing) || hasSkip)
			{
				HideTalkbox();
				break;
			}

			yield return new WaitForSeconds(1f);
		}
	}

	public string GetRestTime(DateTime time)
	{
		var remainTimeSpan = time - TimeManager.GetServerTime().ToLocalTime();
		var retTime = MyUtill.ConvertTimeFormat(remainTimeSpan.TotalSeconds);
		return retTime;
	}

	private void OnValidate()
	{
	}

	/// <summary>
	/// A tap on the brother: his heart reaction and his talk box.
	/// </summary>
	public void Press()
	{
		Touch();
		ShowTalkbox(-1f, MissionManager.instance.GetMissionState());
	}

	/// <summary>
	/// After each of the angler's catches the brother looks: a fish icon while a mission fish is
	/// asked for.
	/// </summary>
	public void RunCheck()
	{
		fishIconObj.SetActive(MissionManager.instance != null && MissionManager.instance.GetMissionState() == MissionState.Mission);
	}
}
