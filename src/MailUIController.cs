/*
 * Builds the mail panel's two tabs, system mail and activity notices, from server JSON under
 * GameViewMail.gobjMail, and dispatches clicks on objects carrying this component by the object's
 * name. The last reply of each kind is cached in static fields, so switching to the notice tab or
 * clicking the rotating activity banner redraws without a new request. Row selection and the
 * claim-all button reach outside code through the static delegates. A response code other than 200
 * leaves the list untouched and only shows an error tip.
 */
using UnityEngine;

/// <summary>
/// 邮箱 UI管理
/// </summary>
public class MailUIController : MonoBehaviour
{

	/// <summary>
	/// 获取所有邮件的委托
	/// </summary>
	public static DelegateGetAllMail delegateGetAllMail = null;

	/// <summary>
	/// 获取单个邮件的委托
	/// </summary>
	public static DelegateGetMail delegateGetMail = null;

	/// <summary>
	/// Both delegates are invoked without a null check: the claim-all one gets the clicked button,
	/// and the single-mail one gets a selected row's emailId. Each must be assigned before its
	/// click, or the call throws NullReferenceException.
	/// </summary>
	public delegate void DelegateGetAllMail(GameObject button);

	public delegate void DelegateGetMail(int mailId);

	// 检测按钮事件
	void OnClick ()
	{
		// NGUI sends OnClick to the clicked object, and this component sits on rows and buttons
		// alike, so the object's own name picks the action. Mail rows are renamed to the first
		// case's name when they are built.
		switch (gameObject.name)
		{
			case "Ui_Mail_XiTong_Item":
			GetAwardNum (gameObject);
			break;
			
			case "btn_mail_xitong_lingqu":
			delegateGetAllMail (gameObject);
			break;
			
			case "btn_mail_huodong":
			// Redraws the notice tab from the cached notice JSON with no row expanded, whereas the
			// system tab below issues a new request.
			ShowMailHuoDong (jsonMailHuoDong);
			break;
			
			case "btn_mail_xitong":
			HttpService.GetSingleton().GetAllEmail();
			break;
				
			case "btn_icon":
			ClickHuoDongPic(transform);
			break;

			default:
			break;
		}
	}

	/// <summary>
	/// 系统邮箱json数据
	/// </summary>
	public static SimpleJSON.JSONNode jsonMailXiTong;

	/// <summary>
	/// 活动公告json数据
	/// </summary>
	public static SimpleJSON.JSONNode jsonMailHuoDong;
	
	/// <summary>
	/// 填充系统邮件 数据
	/// </summary>
	/// <param name="jsonMail">Json mail.</param>
	public static void ShowMailXiTong (SimpleJSON.JSONNode jsonMail)
	{
		jsonMailXiTong = jsonMail;
		if (GameViewMail.gobjMail != null)
		{
			GameViewMail.gobjMail.transform.FindChild ("ui_title_bak/title").GetComponent<UISprite> ().spriteName = "xitongyoujian";
			GameViewMail.gobjMail.transform.FindChild ("btn_mail_xitong/Background").GetComponent<UISprite> ().spriteName = "xitongyoujian_down";
			GameViewMail.gobjMail.transform.FindChild ("btn_mail_huodong/Background").GetComponent<UISprite> ().spriteName = "huodonggonggao_up";
			
			GameObject gobjButton = GameViewMail.gobjMail.transform.FindChild ("btn_mail_xitong/content").gameObject;
			gobjButton.SetActive (true);
			
			GameObject gobjHuodong = GameViewMail.gobjMail.transform.FindChild ("btn_mail_huodong/content").gameObject;
			gobjHuodong.SetActive (false);
			
			if (jsonMail ["responseCode"].AsInt == 200)
			{
				Transform traScrollView = gobjButton.transform.FindChild ("scrollview");
				
				// 如果存在数据 清除所有控件
				if (traScrollView.childCount != 0)
				{
					// Each redraw adds exactly one grid under the scroll view, so its first child
					// is the previous list. Destroy takes effect at the end of the frame, so the
					// old grid still exists while the new one is built.
					GameObject.Destroy (traScrollView.GetChild (0).gameObject);
				}
				
				GameObject gobjGrid = new GameObject ();
				gobjGrid.transform.parent = traScrollView;
				
				// 设置grid的坐标  和 背景图重合
				gobjGrid.transform.localPosition = new Vector3 (0, -14.59f, 0);
				gobjGrid.transform.localScale = Vector3.one;
				
				// The grid is created in code, so these settings are the rows' only layout:
				// stacked vertically, 108 units apart.
				UIGrid uiGrid = gobjGrid.AddComponent<UIGrid> ();
				uiGrid.arrangement = UIGrid.Arrangement.Vertical;
				
				// 设置每行间距
				uiGrid.cellHeight = 108;
				
				// 数据量
				int count = jsonMail ["playLoad"].Count;
				if (count > 0)
				{
					GameViewMail.gobjMail.transform.FindChild ("btn_mail_xitong/tishi/txt_tishi").GetComponent<UILabel> ().text = "" + count;
					GameViewMail.gobjMail.transform.FindChild ("btn_mail_xitong/tishi").gameObject.SetActive (true);
				}
				else
				{
					GameViewMail.gobjMail.transform.FindChild ("btn_mail_xitong/tishi").gameObject.SetActive (false);
				}
				
				for (int i = 0; i < count; i++)
				{
					
					// 加载预制体 Ui_Mail_XiTong_Item
					GameObject gobjSub = GameViewMail.LoadResourcesGameObject ("Prefab/Ui_Mail_XiTong_Item", uiGrid.transform, 0, 0, 0);
					
					#region 数据
					
					// 设置obj的名字 为 button
					gobjSub.name = "Ui_Mail_XiTong_Item";
					
					// 设置 数据
					UILabel ui_data = gobjSub.transform.FindChild ("data").GetComponent<UILabel> ();
					// The row keeps its mail id here as emailId-index; for example, id 57 at
					// position 3 gives 57-3. GetAwardNum splits on '-' and parses the first part
					// back to 57, so the id must be plain int text.
					ui_data.text = "" + (string)jsonMail ["playLoad"] [i] ["emailId"] + "-" + i;
					
					// 设置 标题
					UILabel ui_txt_title = gobjSub.transform.FindChild ("txt_title").GetComponent<UILabel> ();
					ui_txt_title.text = "" + (string)jsonMail ["playLoad"] [i] ["title"];
					
					// 设置 内容
					UILabel ui_txt_info = gobjSub.transform.FindChild ("txt_info").GetComponent<UILabel> ();
					ui_txt_info.text = "" + (string)jsonMail ["playLoad"] [i] ["content"];
					
					// 设置 数量
					UILabel ui_txt = gobjSub.transform.FindChild ("ui_daoju/txt").GetComponent<UILabel> ();
					ui_txt.text = "" + (string)jsonMail ["playLoad"] [i] ["awardNumber"];
					
					// 设置 时间
					UILabel ui_txt_time = gobjSub.transform.FindChild ("txt_time").GetComponent<UILabel> ();
					
					// Prefixing an empty string turns a null cast into "", so a missing or empty
					// updatedAt falls back to createdAt.
					if (("" + (string)jsonMail ["playLoad"] [i] ["updatedAt"]).Length == 0)
					{
						ui_txt_time.text = "" + (string)jsonMail ["playLoad"] [i] ["createdAt"];
					}
					else
					{
						ui_txt_time.text = "" + (string)jsonMail ["playLoad"] [i] ["updatedAt"];
					}
					
					// 设置 类型标志
					UISprite ui_UISprite = gobjSub.transform.FindChild ("ui_daoju").GetComponent<UISprite> ();
					// awardType must be numeric text or int.Parse throws. An unlisted type keeps
					// the prefab's sprite, and role awards override the count written above with
					// 1.
					switch (int.Parse ("" + (string)jsonMail ["playLoad"] [i] ["awardType"]))
					{
						case (int)Common.AWARD_TYPE.AWARD_PANTAO:
						ui_UISprite.spriteName = "PanTaoBg";
						break;
						
						case (int)Common.AWARD_TYPE.AWARD_JINBI:
						ui_UISprite.spriteName = "CoinBg";
						break;
						
						case (int)Common.AWARD_TYPE.AWARD_ROLE:
						ui_UISprite.spriteName = "Role_Content";
						ui_txt.text = "1";
						break;
						
						default:
						break;
					}
					#endregion
					
				}
				
				// 刷新
				uiGrid.repositionNow = true;
			}
			else
			{
				// A static method has no instance of its own to run a coroutine, so GameViewRank's
				// instance hosts the error tip. GameViewMessage.traParent is pointed at the UI
				// Root object first.
				GameViewMessage.traParent = GameObject.Find ("UI Root").transform;
				GameViewRank.gameViewRank.StartCoroutine (MessageUIController.ShowMessageTip ("网络错误", 3));
			}
			
		}
	}
	
	/// <summary>
	/// 选中每个邮件
	/// </summary>
	/// <param name="gobjItem">Gobj item.</param>
	public static void GetAwardNum (GameObject gobjItem)
	{
		if (gobjItem != null)
		{
			// 反选
			if (gobjOldSelectMail == null)
			{
				// The first selection only records the row. Later ones first reset the previous
				// row's frame to the unselected sprite, so at most one row shows the selected
				// frame.
				gobjOldSelectMail = gobjItem;
			}
			else
			{
				gobjOldSelectMail.transform.FindChild ("ui_bak").GetComponent<UISprite> ().spriteName = "neikuang_up";
				gobjOldSelectMail = gobjItem;
			}
			
			// 背景边框
			gobjItem.transform.FindChild ("ui_bak").GetComponent<UISprite> ().spriteName = "neikuang_down";
			
			GameObject gobjButton = GameViewMail.gobjMail.transform.FindChild ("btn_mail_xitong/content").gameObject;
			
			// 显示mailId
			string[] strMailId = gobjItem.transform.FindChild ("data").GetComponent<UILabel> ().text.Split (new char[]{'-'});
			delegateGetMail (int.Parse (strMailId [0]));
		}
	}

	/// <summary>
	/// 已经选中过的邮件
	/// </summary>
	public static GameObject gobjOldSelectMail;

	/// <summary>
	/// 填充活动公告 数据
	/// </summary>
	/// <param name="jsonMail">Json mail.</param>
	public static void ShowMailHuoDong (SimpleJSON.JSONNode jsonMail, int index = -1)
	{
		// Same flow as ShowMailXiTong, but with a UITable, plus an index naming the row whose
		// Tween detail part starts shown; the default -1 matches no row.
		jsonMailHuoDong = jsonMail;
		if (GameViewMail.gobjMail != null)
		{
			GameViewMail.gobjMail.transform.FindChild ("ui_title_bak/title").GetComponent<UISprite> ().spriteName = "huodonggonggao";
			GameViewMail.gobjMail.transform.FindChild ("btn_mail_xitong/Background").GetComponent<UISprite> ().spriteName = "xitongyoujian_up";
			GameViewMail.gobjMail.transform.FindChild ("btn_mail_huodong/Background").GetComponent<UISprite> ().spriteName = "huodonggonggao_down";
			
			GameObject gobjButton = GameViewMail.gobjMail.transform.FindChild ("btn_mail_xitong/content").gameObject;
			gobjButton.SetActive (false);
			
			GameObject gobjHuodong = GameViewMail.gobjMail.transform.FindChild ("btn_mail_huodong/content").gameObject;
			gobjHuodong.SetActive (true);
			
			// 如果请求邮件数据正确
			if (jsonMail ["responseCode"].AsInt == 200)
			{
				// 获取 悬挂物体
				Transform traScrollView = gobjHuodong.transform.FindChild ("scrollview");
				
				// 如果存在数据 清除所有控件
				if (traScrollView.childCount != 0)
				{
					GameObject.Destroy (traScrollView.GetChild (0).gameObject);
				}		
				
				GameObject gobjTable = new GameObject ();
				gobjTable.transform.parent = traScrollView;
				
				// 设置grid的坐标  和 背景图重合
				gobjTable.transform.localPosition = new Vector3 (- 320, 51, 0);
				gobjTable.transform.localScale = Vector3.one;
				
				// Single-column table growing downwards with 4 units between rows. UITable spaces
				// rows by their size, so a row with its detail part shown takes more room.
				UITable uiTable = gobjTable.AddComponent<UITable> ();
				uiTable.direction = UITable.Direction.Down;
				uiTable.padding = new Vector2 (0, 4);
				uiTable.columns = 1;
				
				// 活动公告 数据
				int count = jsonMail ["playLoad"].Count;
				
				// 开启活动公告的红感叹号
				if (count > 0)
				{
					GameViewMail.gobjMail.transform.FindChild ("btn_mail_huodong/tishi/txt_tishi").GetComponent<UILabel> ().text = "" + count;
					GameViewMail.gobjMail.transform.FindChild ("btn_mail_huodong/tishi").gameObject.SetActive (true);
				}
				else
				{
					GameViewMail.gobjMail.transform.FindChild ("btn_mail_huodong/tishi").gameObject.SetActive (false);
				}
				
				for (int i = 0; i < count; i++)
				{
					// 加载预制体 Ui_Mail_HuoDong_Item
					GameObject gobjSub = GameViewMail.LoadResourcesGameObject ("Prefab/Ui_Mail_HuoDong_Item", uiTable.transform, 0, 0, 0);
					
					#region 数据
					
					// 设置obj的名字 为 button
					gobjSub.name = "Ui_Mail_HuoDong_Item";
					
					if (i == index)
					{
						gobjSub.transform.FindChild ("Tween").gameObject.SetActive (true);
					}
					
					// 设置 标题
					UILabel ui_txt_title = gobjSub.transform.FindChild ("context/txt_info").GetComponent<UILabel> ();
					ui_txt_title.text = "" + (string)jsonMail ["playLoad"] [i] ["name"];
					
					// 设置 类型 活动 或 公告
					UISprite ui_sprite_title = gobjSub.transform.FindChild ("context/ui_title").GetComponent<UISprite> ();
					if (int.Parse ("" + (string)jsonMail ["playLoad"] [i] ["type"]) == 1)
					{
						ui_sprite_title.spriteName = "huodong";
					}
					else if (int.Parse ("" + (string)jsonMail ["playLoad"] [i] ["type"]) == 2)
					{
						ui_sprite_title.spriteName = "gonggao";
					}
					
					// 设置 标题
					UILabel ui_txt_titleTween = gobjSub.transform.FindChild ("Tween/txt_title").GetComponent<UILabel> ();
					ui_txt_titleTween.text = "" + (string)jsonMail ["playLoad"] [i] ["name"];
					
					// 设置 内容
					UILabel ui_txt_info = gobjSub.transform.FindChild ("Tween/txt").GetComponent<UILabel> ();
					ui_txt_info.text = "" + (string)jsonMail ["playLoad"] [i] ["description"];
					
					#endregion
					
				}
				
				// 刷新
				uiTable.repositionNow = true;
			}
			else
			{
				GameViewRank.gameViewRank.StartCoroutine (MessageUIController.ShowMessageTip ("网络错误", 2));
				return;
			}
			
		}
		
	}

	/// <summary>
	/// 获取图片资源
	/// </summary>
	/// <returns>The pic by URL.</returns>
	/// <param name="texture">Texture.</param>
	/// <param name="url">URL.</param>
	public static System.Collections.IEnumerator GetPicByUrl (UITexture texture, string url)
	{
		// A null URL loads nothing. Otherwise the coroutine waits for the download, puts the
		// result on the texture and disposes the request.
		if (url != null)
		{
			WWW www = new WWW (url);
			yield return www;

			if (www.isDone)
				texture.mainTexture = www.texture;

			www.Dispose ();
		}
	}
	
	/// <summary>
	/// 显示精彩活动  顺序显示所有活动标题
	/// </summary>
	/// <returns>The jing cai hu dong.</returns>
	/// <param name="jsonHuoDong">Json huo dong.</param>
	public static System.Collections.IEnumerator ShowJingCaiHuoDong (SimpleJSON.JSONNode jsonHuoDong, float delaTime = 2.0f)
	{
		// 活动json数据
		jsonMailHuoDong = jsonHuoDong;
		
		// 如果请求邮件数据正确
		if (jsonHuoDong ["responseCode"].AsInt == 200)
		{
			// The banner prefab is loaded only when there is at least one activity; with none, the
			// loop below does not run and gobjMail is left alone.
			int count = jsonHuoDong ["playLoad"].Count;
			if (count > 0)
			{
				// 加载预制体 Ui_HuoDong_Interface
				GameViewMail.gobjMail = GameViewMail.LoadResourcesGameObject ("Prefab/Ui_HuoDong_Interface", GameViewMail.traParent);
			}

			// Cycles the banner through the activities: each step writes the activity's index into
			// the name of btn_icon's first child, starts loading its picture and waits delaTime
			// seconds. With 3 activities and the default 2 seconds, entries 0, 1 and 2 appear at
			// 0, 2 and 4 seconds, and the coroutine ends at 6, leaving the last one shown.
			for (int i = 0; i < count; i++)
			{
				Transform traBtnIcon = GameViewMail.gobjMail.transform.FindChild ("btn_icon");

				// 预制体图片资源
				UITexture texture = traBtnIcon.GetComponent<UITexture> ();
				
				// 记录当前活动序号 并加载活动图片
				if (traBtnIcon.childCount != 0)
				{
					// The child's name is the only record of which activity is on display, and
					// ClickHuoDongPic parses it back. Without a child, the step neither loads nor
					// waits.
					traBtnIcon.GetChild (0).gameObject.name = "" + i;
					if (jsonHuoDong ["playLoad"] [i] ["picPath"] != null)
					{
						GameViewMail.gameViewMail.StartCoroutine (GetPicByUrl (texture, "" + (string)jsonHuoDong ["playLoad"] [i]["picPath"]));
					}
					yield return new WaitForSeconds (delaTime);
				}
			}
		}
		else
		{
			GameViewRank.gameViewRank.StartCoroutine (MessageUIController.ShowMessageTip ("网络错误", 2));
		}
	}

	/// <summary>
	/// 显示活动公告具体
	/// </summary>
	/// <param name="tra">Tra.</param>
	public static void ClickHuoDongPic (Transform tra)
	{
		if (GameViewMail.gobjMail != null)
		{
			// Swaps the banner for the full mail panel by destroying it and reassigning the shared
			// gobjMail, which ShowMailHuoDong below then fills. Every coroutine on GameViewMail's
			// instance is stopped as well, including the banner's picture loads.
			GameObject.Destroy (GameViewMail.gobjMail);
			GameViewMail.gobjMail = null;
		}
		
		GameViewMail.gameViewMail.StopAllCoroutines ();
		
		GameViewMail.gobjMail = GameViewMail.LoadResourcesGameObject ("Prefab/Ui_Mail_Interface", GameViewMail.traParent);
		
		if (tra.childCount != 0)
		{
			// Parses the index written by ShowJingCaiHuoDong so that notice opens expanded; the
			// list is drawn from the cached JSON.
			int index = int.Parse (tra.GetChild (0).gameObject.name);
			ShowMailHuoDong (jsonMailHuoDong, index);
		}
	}
}
