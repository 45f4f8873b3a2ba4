/*
 * Runs the startup sequence as one coroutine. It logs in, registers and logs in again if the
 * server asks, pulls user data if it was never synced, resends requests that failed earlier, and
 * checks for an update. It then loads the next scene in the background behind a progress bar. Each
 * stage waits on a static flag that HttpService callbacks are expected to set, and
 * networkAvailable going false lets the login and update waits end early.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public static bool networkAvailable=true;
	private AsyncOperation async;
	private UISlider _bar;
	public static bool isLoaded;


	public static int loginStatus;
	public static int registerUser;
	private GameObject loadingPanel;
	public static bool syncInfo;

	/// <summary>
	/// The statics outlive the scene, so they are reset before LoadingScene starts polling them.
	/// </summary>
	void Awake()
	{
		isLoaded = false;
		loginStatus = 0;
		networkAvailable = true;
		registerUser = 0;
		syncInfo = false;
	}
	
	void Start()
	{
		DataReadWrite.SetViewport(640,1136);
		_bar = GameObject.Find("LoadingBar").GetComponent<UISlider>();
		_bar.value = 0;

		StartCoroutine("LoadingScene");
	}

	IEnumerator LoadingScene()
	{
		//登录网络服务器
		HttpService.GetSingleton().Login();
		// Polls once per frame until login reports a nonzero status or the network is marked
		// unavailable.
		while(loginStatus == 0 && networkAvailable)
		{
			yield return new WaitForEndOfFrame();
		}
		
		//注册用户
		if(registerUser == 1 && networkAvailable)
		{
			HttpService.GetSingleton().Register();
			
			while(registerUser == 1)
			{
				yield return new WaitForEndOfFrame();
			}
			
			if (registerUser == 2)
			{
				loginStatus = 0;
				HttpService.GetSingleton().Login();
				while(loginStatus == 0 && networkAvailable)
				{
					yield return new WaitForEndOfFrame();
				}
			}
		}
		//从服务端下载初始化用户信息
		if (!"Y".Equals(DataReadWrite.GetSingleton().GetSynServerFlag()))
		{
			HttpService.GetSingleton().downloadDataFromServer();
			
			while(!syncInfo)
			{
				yield return new WaitForEndOfFrame();
			}
		}

		if (HttpService.cookie!=null)
		{
			//游戏一开始就向后台发送激活和升级的网络请求，这样防止后续点击购买时有冗余
			//检查失败的HttpService操作，如果有就再次调用该操作
			ResendHttpService();
		}

		//logo图片消失，通过loading条进度显示载入进度
		GameObject.Find("LogoBg").SetActive(false);
		yield return new WaitForSeconds(1f);

		//进入游戏加载完用户信息之后判断app是否需要更新
		HttpService.GetSingleton().CheckVersionUpdate();
		while(!isLoaded && networkAvailable)
		{
			yield return new WaitForEndOfFrame();
		}
		
		async = Application.LoadLevelAsync(AppUIMngr.GetSingleton().mNextLoadScene);
		// With activation held back, Unity stops progress at 0.9. The loop ends there, the bar
		// jumps to 1, and the scene switches after half a second.
		async.allowSceneActivation = false;
		while (!async.isDone && async.progress < 0.9f)
		{
			_bar.value = async.progress;
			yield return new WaitForSeconds(0.2f);
		}
		_bar.value = 1;
		yield return new WaitForSeconds(0.5f);
		async.allowSceneActivation = true;
	}

	/// <summary>
	/// For every ROLE_TYPE and DAOJU_TYPE value, a stored flag of 1 for an operation sends that
	/// request again. The flag is set to -1 as soon as the request is issued, so each pending
	/// operation is resent once per pass.
	/// </summary>
	private static void ResendHttpService()
	{
		foreach (int roleType in System.Enum.GetValues(typeof(Common.ROLE_TYPE)))
		{
			//序列化角色激活操作
			if(DataReadWrite.GetSingleton().GetFailHttp (Common.HTTP_OPERATION.ACTIVE_ROLE, roleType) == 1)
			{
				Debug.Log ("ACTIVE_ROLE:" + roleType);
				HttpService.GetSingleton().ActivateRole((Common.ROLE_TYPE)roleType);
				DataReadWrite.GetSingleton().SaveFailHttp (Common.HTTP_OPERATION.ACTIVE_ROLE, roleType, -1);
			}
			
			//序列化角色升级操作
			if (DataReadWrite.GetSingleton().GetFailHttp (Common.HTTP_OPERATION.UPGRADE_ROLE, roleType) == 1)
			{
				Debug.Log ("UPGRADE_ROLE:" + roleType);
				HttpService.GetSingleton().UpgradeRole ((Common.ROLE_TYPE)roleType);
				DataReadWrite.GetSingleton().SaveFailHttp (Common.HTTP_OPERATION.UPGRADE_ROLE, roleType, -1);
			}
		}
		
		//序列化道具激活操作
		foreach (int daojuType in System.Enum.GetValues(typeof(Common.DAOJU_TYPE)))
		{
			if(DataReadWrite.GetSingleton().GetFailHttp (Common.HTTP_OPERATION.ACTIVE_PROP, daojuType) == 1)
			{
				Debug.Log ("ACTIVE_PROP:" + daojuType);
				HttpService.GetSingleton().ActivateProp((Common.DAOJU_TYPE)daojuType);
				DataReadWrite.GetSingleton().SaveFailHttp (Common.HTTP_OPERATION.ACTIVE_PROP, daojuType, -1);
			}
			
			//序列化道具升级操作
			if (DataReadWrite.GetSingleton().GetFailHttp (Common.HTTP_OPERATION.UPGRADE_PROP, daojuType) == 1)
			{
				Debug.Log ("UPGRADE_PROP:" + daojuType);
				HttpService.GetSingleton().UpgradeProp ((Common.DAOJU_TYPE)daojuType);
				DataReadWrite.GetSingleton().SaveFailHttp (Common.HTTP_OPERATION.UPGRADE_PROP, daojuType, -1);
			}
		}
	}
}
