/*
 * Runs the panel that links the current account to Google Play, Game Center or Facebook. Open
 * shows it only while APIConnecter holds link target data, and Init subscribes once to
 * APIConnecter's login and target-data events. Refresh sets each platform's label and overlay from
 * its LoginPlatformState. The login buttons either log in or fetch the platform's connect list and
 * link to it, and ConnectCallback then asks the server about the guest link. When the server
 * reports success, Popup_DataSelect offers a choice between the two accounts' data. Every server
 * callback sets status back to Complete and hides the loading screen, and a successful target-data
 * change reloads all local data through ReloadData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// 계정 연동 팝업
public class Popup_AccountLink : HomePopup
{
	public RectTransform popupRT;

	/// <summary>
	/// A platform's overlay object is turned on when that platform's state is Disable.
	/// </summary>
	public Button button_Google;
	public Button button_GameCenter;
	public Button button_Facebook;

	public GameObject obj_Google;
	public GameObject obj_GameCenter;
	public GameObject obj_Facebook;

	public Text text_Google;
	public Text text_GameCenter;
	public Text text_Facebook;

	public Image blackScreen;

	public Text titleText;
	public Text descText;

	/// <summary>
	/// Open calls Init every time, so this flag keeps the static event handlers from being added
	/// again on each open.
	/// </summary>
	private bool isInit;
	private bool isShow;

	public Popup_DataSelect dataSelectPopup;		// 다른 계정으로 플레이시 데이터 선택 팝업

	private LoginPlatform mTargetPlatform;
	/// <summary>
	/// Handle of the running show or hide coroutine, so a new one stops the previous.
	/// </summary>
	private Coroutine showPopup;

	/// <summary>
	/// Hidden by every Refresh and shown again only for a guest account with no connected platform.
	/// </summary>
	public GameObject obj_LinkButton;

	public override void Show ()
	{
		if( showPopup != null )
			StopCoroutine(showPopup);
		showPopup = StartCoroutine(CoShowPopup());
	}

	public void Init()
	{
		if( isInit ) return;
		isInit = true;

		APIConnecter.onLoginCompleted += (cb_loginState) =>
		{
			if(APIConnecter.Instance.isConnect)
			{
				Debug.Log("========================== APIConnecter.isConnect 성공");
			}
			else
			{
				Debug.Log("========================== APIConnecter.isConnect 실패");
			}

			// When login fails, only the status and the loading screen are reset, and the panel
			// stays open.
			if ( cb_loginState == ServerState.Success )
			{
				APIConnecter.Instance.Api_UserLinkGuestCheck((cb_result) =>
				{
					Debug.Log("========================== Api_UserLinkGuestCheck");

					// When the guest-link check succeeds, the data select popup compares the
					// current account with linkTargetData; otherwise the panel closes.
					if(cb_result == ServerState.Success)
					{
						Debug.Log("========================== popup accountLink");

						status.loginState = LoginState.Complete;
						status.networkState = NetworkState.Complete;
						SceneChanger.HideLoding();

						// The first use creates the data select popup through the PopupManager on
						// this object, and later uses show the same one again.
						if( dataSelectPopup == null)
							dataSelectPopup = GetComponent<PopupManager>().Show<Popup_DataSelect>(PopupManager.Popup.popup_dataSelect);
						else
							dataSelectPopup.Show();

						dataSelectPopup.Init();
						ShowSelectPopup(APIConnecter.Instance.linkTargetData);
					}
					else
					{
						status.loginState = LoginState.Complete;
						status.networkState = NetworkState.Complete;
						SceneChanger.HideLoding();
						Hide();
					}
				});
			}
			else
			{
				status.loginState = LoginState.Complete;
				status.networkState = NetworkState.Complete;
				SceneChanger.HideLoding();
			}
		};

		APIConnecter.onConnectTargetDataChanged += (cb_result) =>
		{
			Debug.Log("========================== APIConnecter.onConnectTargetDataChanged");

			status.loginState = LoginState.Complete;
			status.networkState = NetworkState.Complete;
			SceneChanger.HideLoding();

			// A failed target-data change only clears the loading state.
			if( cb_result == ServerState.Success )
				ReloadData();
		};

	}

	public void Hide()
	{
		if( showPopup != null )
			StopCoroutine(showPopup);
		showPopup = StartCoroutine(CoHidePopup());
	}

	private IEnumerator CoShowPopup()
	{
		// Labels are refreshed before anything becomes visible.
		Refresh();

		HomeVisualMgr.Instance.ShowSnowBall(false, .5f, null);

		// 블랙스크린 페이드 인.
		blackScreen.color = new Color(0, 0, 0, 0);
		blackScreen.gameObject.SetActive(true);
		// The black screen fades to 0.9 alpha over 0.2s, the texts stretch in from zero width over
		// 0.05s, and the box scales up over 0.3s.
		blackScreen.DOColor(new Color(0, 0, 0, 0.9f), 0.2f);

		// 팝업 문구 스케일 인
		titleText.transform.localScale = new Vector3(0f, 1f, 1f);
		titleText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.05f);
		descText.transform.localScale = new Vector3(0f, 1f, 1f);
		descText.transform.DOScale(new Vector3(1f, 1f, 1f), 0.05f);

		// 팝업 연결하려는 SNS 선택하기 스케일 인
		popupRT.transform.localScale = new Vector3(0f, 0f, 0f);
		popupRT.DOScale(new Vector3(1f, 1f, 1f), 0.3f);

		isShow = true;

		yield return null;
	}

	private IEnumerator CoHidePopup()
	{
		// Brick spawning is turned back on only when a home state exists.
		if( GameManager.Instance.status.GetHomeState() != null  )
			GameManager.Instance.ActionBrickSpawnEnable();
			
		HomeVisualMgr.Instance.ShowSnowBall(true, .5f, null);

		// 팝업 연결하려는 SNS 선택하기 스케일 아웃
		popupRT.transform.localScale = new Vector3(1f, 1f, 1f);
		popupRT.DOScale(0f, 0.25f);

		// 팝업 문구 스케일 아웃
		titleText.transform.localScale = new Vector3(1f, 1f, 1f);
		titleText.transform.DOScale(new Vector3(0f, 0f, 0f), 0.05f);
		descText.transform.localScale = new Vector3(1f, 1f, 1f);
		descText.transform.DOScale(new Vector3(0f, 0f, 0f), 0.05f);

		// 블랙스크린 페이드 아웃 완료 후 부모 팝업 닫아주기
		blackScreen.color = new Color(0, 0, 0, 0.9f);
		// The panel is closed only once the 0.3s fade-out ends, so the animations finish before it
		// is deactivated.
		blackScreen.DOColor(new Color(0, 0, 0, 0), 0.3f).OnComplete(()=>
		{
			popupScript.Close(false);
		});

		yield return null;
	}

	private void Refresh()
	{
		// 각 미연결 플랫폼 상태에 따른 이미지 & 텍스트 바꾸어주기.
		switch(APIConnecter.Instance.LoginPlatformState(LoginPlatform.GooglePlay))
		{
			case LoginPlatformState.NoLogin:
				text_Google.text = "Login with " + "Google";
				obj_Google.SetActive(false);

				break;

			case LoginPlatformState.Login:
				text_Google.text = "Connect with " + "Google";
				obj_Google.SetActive(false);
				break;

			case LoginPlatformState.Disable:
				text_Google.text = "Connect with " + "Google";
				obj_Google.SetActive(true);
				break;
		}

		switch(APIConnecter.Instance.LoginPlatformState(LoginPlatform.GameCenter))
		{
			case LoginPlatformState.NoLogin:
				text_GameCenter.text = "Login with " + "GameCenter";
				obj_GameCenter.SetActive(false);
				break;

			case LoginPlatformState.Login:
				text_GameCenter.text = "Connect with " + "GameCenter";
				obj_GameCenter.SetActive(false);
				break;

			case LoginPlatformState.Disable:
				text_GameCenter.text = "Connect with " + "GameCenter";
				obj_GameCenter.SetActive(true);
				break;
		}

		switch(APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook))
		{
			case LoginPlatformState.NoLogin:
				text_Facebook.text = "Login with " + "Facebook";
				obj_Facebook.SetActive(false);
				break;

			case LoginPlatformState.Login:
				text_Facebook.text = "Connect with " + "Facebook";
				obj_Facebook.SetActive(false);
				break;

			case LoginPlatformState.Disable:
				text_Facebook.text = "Connect with " + "Facebook";
				obj_Facebook.SetActive(true);
				break;
		}


		if( obj_LinkButton != null )
		{
			obj_LinkButton.SetActive(false);

			// 게스트 계정이 아니면 제거
			if( APIConnecter.Instance.LoginPlatformState(LoginPlatform.GooglePlay) != LoginPlatformState.Connect
			   && APIConnecter.Instance.LoginPlatformState(LoginPlatform.GameCenter) != LoginPlatformState.Connect
			   && APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook) != LoginPlatformState.Connect )
			{
				if( APIConnecter.Instance.connectData != null )
				{
					if( APIConnecter.Instance.connectData.is_guest )
						obj_LinkButton.SetActive(true);
				}
			}
		}

		// 모든 SNS 계정에 로그인 되어 있는 경우, 구글 플레이에 로그인 할 필요가 없으므로 Google 로그인 버튼 비활성화.
		if(APIConnecter.Instance.LoginPlatformState(LoginPlatform.GameCenter) == LoginPlatformState.Connect
			&& APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook) == LoginPlatformState.Connect
			&& APIConnecter.Instance.LoginPlatformState(LoginPlatform.GooglePlay) == LoginPlatformState.Connect)
			obj_Google.SetActive(true);
	}

	/// <summary>
	/// APIConnecter.connectData must be set here. A device name falls back to its model when
	/// dev_name is empty, so dev_name "" with dev_model "X1" shows "X1".
	/// </summary>
	private void ShowSelectPopup(ConnectData data)
	{
		if( dataSelectPopup == null)
			dataSelectPopup = GetComponent<PopupManager>().Show<Popup_DataSelect>(PopupManager.Popup.popup_dataSelect);
		else
			dataSelectPopup.Show();

		dataSelectPopup.Init();

		// 연결된 계정
		ConnectData data_account = APIConnecter.Instance.connectData;

		// 계정1 이름
		string name_device_account = data_account.dev_name == "" ? data_account.dev_model : data_account.dev_name;
		// 계정2 이름
		string name_device_connect = data.dev_name == "" ? data.dev_model : data.dev_name;

		dataSelectPopup.Refresh( name_device_account, data_account.local.GetString(), name_device_connect, data.local.GetString(),
		                        (cb_result) =>
		                        { // Account Item Button Pressed Event.
			dataSelectPopup.Hide();
			SelectCallbak(cb_result, data_account);
		},
		                        (cb_result) =>
		                        { // Connect Item Button Pressed Event.

			dataSelectPopup.Hide();
			SelectCallbak(cb_result, data);
		},
		                        () =>
		                        { // NavEvent
			dataSelectPopup.Hide();
		});
	}

	private void HideSelectPopup()
	{
		// Does nothing when the data select popup was never created.
		if( dataSelectPopup != null )
			dataSelectPopup.Hide();
	}

	private void LoginCallback(ServerState result)
	{
		// Only logs the result.
		Debug.Log("========================== Popup_AccountLink.LoginCallback( " + result.ToString() + " )");
	}

	private void ConnectCallback(ServerState result, ConnectData data)
	{
		Debug.Log("Popup_AccountLink.ConnectCallback( " + result.ToString() + ", dataConnected : " + data.login_platform + " ) " + data.connected_login_platform);

		Refresh();

		if(result == ServerState.Success)
		{
			// The animation plays only on success, but the guest-link check below runs whatever
			// the result.
			HomeVisualMgr.Instance.ShowAnimation(APIConnecter.Instance.LoginPlatformState(data.login_platform));
		}

		// 서버 연결 확인.
		APIConnecter.Instance.Api_CheckGuestLink((cb_result, cb_data) =>
		                                          {
			Debug.Log("========================== Api_CheckGuestLink");

			// A successful check shows the data select popup with the account the server returned;
			// otherwise the panel closes.
			if(cb_result == ServerState.Success)
			{
				Debug.Log("========================== dataSelectPopup");

				status.loginState = LoginState.Complete;
				status.networkState = NetworkState.Complete;
				SceneChanger.HideLoding();
				ShowSelectPopup(cb_data);
			}
			else
			{
				status.loginState = LoginState.Complete;
				status.networkState = NetworkState.Complete;
				SceneChanger.HideLoding();
				Hide();
			}
		});
	}

	private void ReloadData()
	{
		// The database is loaded first and its money value is then replaced by Global.money before
		// saving, so the money held in Global wins over the loaded save.
		DBManager.InitDB();
		DataManager.instance.saveData.money = Global.money;
		DBManager.SaveUserData();
		GameManager.Instance.playTimeManager.Init();
		MainGame.Instance.gearManager.Init();
		// 레드닷 갱신을 위해.
		QuestManager.gQuestDataDone?.Invoke();

		// 리프레시
		GameManager.Instance.menuManager.HomeMenu.InitVisualGrid();
		APIConnecter.Instance.SetBestStageToServer();
		GameManager.Instance.menuManager.HomeMenu.Refresh();
		GameManager.Instance.menuManager.StoreAD.RefreshProduct();
		GameManager.Instance.menuManager.StoreAD.initBrickShop();
		QuestManager.isUI_Refreshed = false;
		GameManager.Instance.ActionPopupClose(() =>
		                                      {
			// Started on GameManager, so the coroutine doesn't stop if this panel is deactivated.
			GameManager.Instance.StartCoroutine(MainGame.CoScreenShot());
		});
	}

	private void SelectCallbak(ServerState result, ConnectData data)
	{
		Debug.Log("Popup_AccountLink.SelectCallbak( " + result.ToString() + ", data : " + data + " )");

		// Both outcomes reset the status and hide the loading screen, but only success plays the
		// platform animation.
		if(result == ServerState.Success)
		{
			HomeVisualMgr.Instance.ShowAnimation(APIConnecter.Instance.LoginPlatformState(data.login_platform));

			status.loginState = LoginState.Complete;
			status.networkState = NetworkState.Complete;
			SceneChanger.HideLoding();
		}
		else
		{
			status.loginState = LoginState.Complete;
			status.networkState = NetworkState.Complete;
			SceneChanger.HideLoding();
		}
	}

	public void OnClick_Close()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Hide();
	}

	public void OnClick_LoginGoogle()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Debug.Log("========================== Login GooglePlay");

		// A platform that isn't logged in is logged in first. The callback resets the status
		// whatever the result, and the linking itself happens from a later press.
		if(APIConnecter.Instance.LoginPlatformState(LoginPlatform.GooglePlay) == LoginPlatformState.NoLogin)
		{
			Debug.Log("========================== Login GooglePlay 조건 ");

			status.networkState = NetworkState.Initialize;

			SceneChanger.ShowLoading(false);

			Global.loginPlatform = LoginPlatform.GooglePlay;
			APIConnecter.Instance.LoginAccountPlatform((cb_result)=>
			{
				Debug.Log("========================== LoginAccountPlatform callback " + cb_result);

				status.loginState = LoginState.Complete;
				status.networkState = NetworkState.Complete;

				SceneChanger.HideLoding();
			});
		}
		else if(APIConnecter.Instance.LoginPlatformState(LoginPlatform.GooglePlay) == LoginPlatformState.Disable)
		{
			Debug.Log("========================== Login GooglePlay 조건 " + status.networkState.ToString());

			status.networkState = NetworkState.Initialize;

			SceneChanger.ShowLoading(false);

			APIConnecter.Instance.Api_ConnectGetList(LoginPlatform.GooglePlay, (result, data) =>
			                                          {
				Debug.Log("========================== ConnectList " + result);

				status.networkState = NetworkState.Complete;

				SceneChanger.HideLoding();

				if(result == ServerState.Success)
				{
					Debug.Log("========================== ConnectList Success " + data.Count);

					// An empty list shows the connect-fail popup, with a contact button that has
					// no callback.
					if(data.Count == 0)
					{
						Popup.Show(Global.Get((int)Global.Popup.PopupState_ConnectFail_Title),
						Global.Get((int)Global.Popup.PopupState_ConnectFail_Desc),
						Global.Get((int)Global.Popup.PopupState_OkBtn),
						null,
						false,
						false,
						true,
						Global.Get((int)Global.Popup.PopupState_Contact));
						return;
					}

					// An entry with this device's guest_id is linked and ends the loop, while
					// every earlier entry with a non-empty googleplay_id is linked as it is
					// passed. For example, with [A with googleplay_id "g1", B with our guest_id],
					// A's platform is linked and then B's.
					for(int i = 0; i < data.Count; i++)
					{
						// 앱 시작에서 로그인 됐으면서 이미 연동된 플랫폼으로 로그인 하는 경우
						if(data[i].guest_id == APIConnecter.guest_id)
						{
							Debug.Log("========================== Login GooglePlay 조건1 ");

							APIConnecter.Instance.LinkAccount(data[i].login_platform, ConnectCallback);
							return;
						}
						else if (data[i].googleplay_id != "")
						{
							Debug.Log("========================== Login GooglePlay 조건2 ");

							APIConnecter.Instance.LinkAccount(data[i].login_platform, ConnectCallback);
						}
					}
				}
				else
				{
					// A failed fetch shows the second connect-fail text.
					Popup.Show(Global.Get((int)Global.Popup.PopupState_ConnectFail_Title),
						Global.Get((int)Global.Popup.PopupState_ConnectFail_Desc02),
						Global.Get((int)Global.Popup.PopupState_OkBtn),
						null,
						false,
						false,
						true,
						Global.Get((int)Global.Popup.PopupState_Contact));
				}
			});
		}
	}

	/// <summary>
	/// Follows the same flow as the Google handler for Game Center, but matches entries on a
	/// non-empty ios_id.
	/// </summary>
	public void OnClick_LoginGameCenter()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Debug.Log("========================== Login GameCenter");

		if(APIConnecter.Instance.LoginPlatformState(LoginPlatform.GameCenter) == LoginPlatformState.NoLogin)
		{
			Debug.Log("========================== Login GameCenter 조건 ");

			status.networkState = NetworkState.Initialize;

			SceneChanger.ShowLoading(false);

			Global.loginPlatform = LoginPlatform.GameCenter;
			APIConnecter.Instance.LoginAccountPlatform((cb_result)=>
			{
				Debug.Log("========================== LoginAccountPlatform callback " + cb_result);

				status.loginState = LoginState.Complete;
				status.networkState = NetworkState.Complete;

				SceneChanger.HideLoding();
			});

		}
		else if(APIConnecter.Instance.LoginPlatformState(LoginPlatform.GameCenter) == LoginPlatformState.Disable)
		{
			Debug.Log("========================== Login GameCenter 조건 ");

			status.networkState = NetworkState.Initialize;

			SceneChanger.ShowLoading(false);

			APIConnecter.Instance.Api_ConnectGetList(LoginPlatform.GameCenter, (result, data) =>
			                                          {
				Debug.Log("========================== ConnectList " + result);

				status.networkState = NetworkState.Complete;

				SceneChanger.HideLoding();

				if(result == ServerState.Success)
				{
					Debug.Log("========================== ConnectList Success " + data.Count);

					if(data.Count == 0)
					{
						Popup.Show(Global.Get((int)Global.Popup.PopupState_ConnectFail_Title),
						Global.Get((int)Global.Popup.PopupState_ConnectFail_Desc),
						Global.Get((int)Global.Popup.PopupState_OkBtn),
						null,
						false,
						false,
						true,
						Global.Get((int)Global.Popup.PopupState_Contact));
						return;
					}

					for(int i = 0; i < data.Count; i++)
					{
						// 앱 시작에서 로그인 됐으면서 이미 연동된 플랫폼으로 로그인 하는 경우
						if(data[i].guest_id == APIConnecter.guest_id)
						{
							Debug.Log("========================== Login GameCenter 조건1 ");

							APIConnecter.Instance.LinkAccount(data[i].login_platform, ConnectCallback);

							return;
						}
						else if (data[i].ios_id != "")
						{
							Debug.Log("========================== Login GameCenter 조건2 ");

							APIConnecter.Instance.LinkAccount(data[i].login_platform, ConnectCallback);
						}
					}
				}
				else
				{
					Popup.Show(Global.Get((int)Global.Popup.PopupState_ConnectFail_Title),
						Global.Get((int)Global.Popup.PopupState_ConnectFail_Desc02),
						Global.Get((int)Global.Popup.PopupState_OkBtn),
						null,
						false,
						false,
						true,
						Global.Get((int)Global.Popup.PopupState_Contact));
				}
			});

		}
	}

	/// <summary>
	/// Follows the same flow as the Google handler for Facebook, but matches entries on a non-empty
	/// facebook_id.
	/// </summary>
	public void OnClick_LoginFacebook()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Debug.Log("========================== Login Facebook");

		if(APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook) == LoginPlatformState.NoLogin)
		{
			Debug.Log("========================== Login Facebook 조건 ");

			status.networkState = NetworkState.Initialize;

			SceneChanger.ShowLoading(false);

			Global.loginPlatform = LoginPlatform.Facebook;
			APIConnecter.Instance.LoginAccountPlatform((cb_result)=>
			{
				Debug.Log("========================== LoginAccountPlatform callback " + cb_result);

				status.loginState = LoginState.Complete;
				status.networkState = NetworkState.Complete;

				SceneChanger.HideLoding();
			});
		}
		else if(APIConnecter.Instance.LoginPlatformState(LoginPlatform.Facebook) == LoginPlatformState.Disable)
		{
			Debug.Log("========================== Login Facebook 조건 ");

			status.networkState = NetworkState.Initialize;
			SceneChanger.ShowLoading(false);

			APIConnecter.Instance.Api_ConnectGetList(LoginPlatform.Facebook, (result, data) =>
			                                          {
				Debug.Log("========================== ConnectList " + result);

				status.networkState = NetworkState.Complete;

				SceneChanger.HideLoding();

				if(result == ServerState.Success)
				{
					Debug.Log("========================== ConnectList Success " + data.Count);

					if(data.Count == 0)
					{
						Popup.Show(Global.Get((int)Global.Popup.PopupState_ConnectFail_Title),
						Global.Get((int)Global.Popup.PopupState_ConnectFail_Desc),
						Global.Get((int)Global.Popup.PopupState_OkBtn),
						null,
						false,
						false,
						true,
						Global.Get((int)Global.Popup.PopupState_Contact));
						return;
					}

					for(int i = 0; i < data.Count; i++)
					{
						// 앱 시작에서 로그인 됐으면서 이미 연동된 플랫폼으로 로그인 하는 경우
						if(data[i].guest_id == APIConnecter.guest_id)
						{
							Debug.Log("========================== Login Facebook 조건1 ");

							APIConnecter.Instance.LinkAccount(data[i].login_platform, ConnectCallback);

							return;
						}
						else if (data[i].facebook_id != "")
						{
							Debug.Log("========================== Login Facebook 조건2 ");

							APIConnecter.Instance.LinkAccount(data[i].login_platform, ConnectCallback);
						}
					}
				}
				else
				{
					Popup.Show(Global.Get((int)Global.Popup.PopupState_ConnectFail_Title),
						Global.Get((int)Global.Popup.PopupState_ConnectFail_Desc02),
						Global.Get((int)Global.Popup.PopupState_OkBtn),
						null,
						false,
						false,
						true,
						Global.Get((int)Global.Popup.PopupState_Contact));
				}
			});
		}
	}

	// 게스트 계정일 경우 계정 연결하기 버튼을 누르면 나오는 확인 팝업.
	public void OnClickGuest()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Debug.Log("========================== OnClick Guest");

		// OK has no callback and only closes. The second button clears the navigation flag, starts
		// the account-link tutorial and ends the previous tutorial object's event.
		Popup.Show(Global.Get((int)Global.Popup.PopupState_Link_Title),
			Global.Get((int)Global.Popup.PopupState_Link_Desc),
			Global.Get((int)Global.Popup.PopupState_OkBtn),
			null,
			false,
			false,
			true,
			Global.Get((int)Global.Popup.PopupState_AccountConnectStart),
			delegate
		{
			ButtonControl.connectEventNavigationExist = false;

			// FTUE_ACCOUNTLINK
			TutorialManager.instance.StartTutorial(ETutorialType.NEW, 15, false);
			TutorialManager.EndEvent( TutorialManager.m_strPreTutorialObjName );
		});
	}

	public void OnClick_ConnectGoogle()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Debug.Log("========================== Connect Google");

		// Links at once without checking the connect list, and the outcome goes through
		// ConnectCallback.
		APIConnecter.Instance.LinkAccount(LoginPlatform.GooglePlay, ConnectCallback);
	}

	public void OnClick_ConnectGameCenter()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Debug.Log("========================== Connect GameCenter");

		APIConnecter.Instance.LinkAccount(LoginPlatform.GameCenter, ConnectCallback);
	}

	public void OnClick_ConnectFacebook()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Debug.Log("========================== Connect Facebook");

		APIConnecter.Instance.LinkAccount(LoginPlatform.Facebook, ConnectCallback);
	}

	public void OnClick_SelectConnectData()
	{
		SoundManager.instance.Play( (int)SoundManager.SoundList.button_sound );

		Debug.Log("========================== Check DataSelectPopup");

		if( dataSelectPopup == null)
			dataSelectPopup = GetComponent<PopupManager>().Show<Popup_DataSelect>(PopupManager.Popup.popup_dataSelect);
		else
			dataSelectPopup.Show();

		// Unlike ShowSelectPopup, this compares the current account with linkTargetData, and
		// choosing the other account goes through ConnectCallback, so the server guest-link check
		// runs again.
		dataSelectPopup.Init();

		// 연결된 계정
		ConnectData data_account = APIConnecter.Instance.connectData;

		// 연결하려는 계정
		ConnectData data_connect = APIConnecter.Instance.linkTargetData;

		// 계정1 이름
		string name_device_account = data_account.dev_name == "" ? data_account.dev_model : data_account.dev_name;
		// 계정2 이름
		string name_device_connect = data_connect.dev_name == "" ? data_connect.dev_model : data_connect.dev_name;

		dataSelectPopup.Refresh( name_device_account, data_account.local.GetString(), name_device_connect, data_connect.local.GetString(),
		                        (cb_result) =>
		                        { // Account Item Button Pressed Event.
			dataSelectPopup.Hide();
			SelectCallbak(cb_result, data_account);
		},
		                        (cb_result) =>
		                        { // Connect Item Button Pressed Event.

			dataSelectPopup.Hide();

			ConnectCallback(cb_result, data_connect);
		},
		                        () =>
		                        { // NavEvent
			dataSelectPopup.Hide();
		});
	}

	// Set by the screen that holds the popup: run when it opens and when it has closed.
	public Action ShowAction;
	public Action HideAction;

	/// <summary>
	/// Each request sets networkState to Initialize, and its callback sets both fields to Complete.
	/// </summary>
	public class Status
	{
		public LoginState loginState;
		public NetworkState networkState;
	}

	public Status status = new Status();

	// The popup this panel closes when its hide animation ends: the panel itself.
	private Popup_AccountLink popupScript
	{
		get { return this; }
	}

	/// <summary>
	/// Opens the popup when another account is waiting to be linked with this one; otherwise it closes
	/// at once.
	/// </summary>
	public void Open()
	{
		// Init runs before ShowAction and Show, so the event handlers are in place before the
		// panel appears.
		if( APIConnecter.Instance.linkTargetData == null )
		{
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);
		Init();
		ShowAction?.Invoke();
		Show();
	}

	public void Close(bool immediately)
	{
		// Deactivating the object stops any coroutine still running on it, so this closes at once
		// with no animation. HideAction runs after the panel is hidden.
		isShow = false;
		gameObject.SetActive(false);
		HideAction?.Invoke();
	}
}
