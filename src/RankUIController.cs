/*
 * Builds the leaderboard under GameViewRank.gobjMessage: ShowRankItem merges the local player's
 * saved stats into the server list, moves that entry into place by high score and creates one row
 * per entry. A copy of the server list from before the merge is kept in jsonFriendsData.
 * ShowFriendHead consumes it during play to place friend heads near the current distance, and
 * DeleteFriendHead removes them. Clicking a row shows its score and head in the panel's corner.
 */
using UnityEngine;

/// <summary>
/// 排行榜 UI管理
/// </summary>
public class RankUIController : MonoBehaviour
{
	void OnClick ()
	{
		// Rows are renamed Ui_RankItem when built, so NGUI's OnClick on a row reaches the first
		// case.
		switch (gameObject.name)
		{
		case "Ui_RankItem":
			ShowPlayerInfo(gameObject);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// 已经选中过的排行榜成员
	/// </summary>
	public static GameObject gobjOldSelect;

	/// <summary>
	/// 所有好友的数据
	/// </summary>
	/// <value>The json friends data.</value>
	public static SimpleJSON.JSONNode jsonFriendsData = null;

	/// <summary>
	/// 显示排行榜具体
	/// </summary>
	/// <param name="playerId">Player identifier.</param>
	/// <param name="jsonRank">Json rank.</param>
	public static void ShowRankItem (string playerId, SimpleJSON.JSONNode jsonRank)
	{
		if (GameViewRank.gobjMessage != null)
		{
			if (jsonRank ["responseCode"].AsInt == 200)
			{
				// Parsing the serialized reply gives an independent copy, so the local player
				// appended below is not in jsonFriendsData and never appears as a friend head.
				jsonFriendsData = SimpleJSON.JSONNode.Parse (jsonRank.ToString ());

				// 玩家信息
				string strJson = "{";
				DataReadWrite dataReadWrite = DataReadWrite.GetSingleton ();


				// The local entry is assembled as JSON text with the same keys as server rows.
				// Numbers are inserted raw, while the user name goes through JSONData so it is
				// written as a quoted string.
				strJson += "\"" + WebConstant.coin + 
					"\":" + dataReadWrite.GetCoin ();
				strJson += ",\"" + WebConstant.highScore + 
					"\":" + dataReadWrite.GetHighScore ();
				strJson += ",\"" + WebConstant.highScoreRole + 
					"\":" + dataReadWrite.GetHighScoreRole ();
				strJson += ",\"" + WebConstant.peach + 
					"\":" + dataReadWrite.GetPanTao ();
				strJson += ",\"" + WebConstant.currentStage + 
					"\":" + dataReadWrite.GetCurrentStage ();
				strJson += ",\"" + WebConstant.fastestDistance + 
					"\":" + dataReadWrite.GetFarestDistance ();
				strJson += ",\"" + WebConstant.playerId + 
					"\":" + dataReadWrite.GetPlayerId ();
				strJson += ",\"" + WebConstant.userName + 
					"\":" + new SimpleJSON.JSONData (dataReadWrite.GetUserName ()).ToString ();

				strJson += "}";
				// 当前玩家
				SimpleJSON.JSONNode jsonCurrentPlayer = SimpleJSON.JSONNode.Parse (strJson); 
				 
				jsonRank ["playLoad"].Add (jsonCurrentPlayer);
				int count = jsonRank ["playLoad"].Count;
				// Only the appended entry moves: walking upwards, it swaps with any entry above it
				// that has a lower highScore. For example, received scores 900, 500, 300 plus the
				// player's 600 become 900, 600, 500, 300.
				int currentIndex = count - 1;

				// 冒泡排序 分数字段 倒排序
				for (int i = count - 2; i >= 0; i--)
				{
					if (jsonRank ["playLoad"] [currentIndex] [WebConstant.highScore].AsInt
					> jsonRank ["playLoad"] [i] [WebConstant.highScore].AsInt)
					{
						SimpleJSON.JSONNode temp = jsonRank ["playLoad"] [i];
						jsonRank ["playLoad"] [i] = jsonRank ["playLoad"] [currentIndex];
						jsonRank ["playLoad"] [currentIndex] = temp;

						currentIndex = i;
					}
				}

				UIGrid uiGrid = GameViewRank.gobjMessage.transform.FindChild ("scrollview/uigrid").GetComponent<UIGrid> ();

				// 如果存在数据 清除所有控建
				for (int i = uiGrid.transform.childCount, j = 0; j < i; j++)
				{
					// Destroy takes effect at the end of the frame, so the child count and indices
					// stay valid during this loop.
					Object.Destroy (uiGrid.transform.GetChild (j).gameObject);
				}

				for (int i = 0; i < count; i++)
				{
					// 加载预制体 Ui_RankItem
					GameObject gobjSub = GameViewRank.LoadResourcesGameObject ("Prefab/Ui_RankItem", uiGrid.transform, 0, 0, 0);

					#region 数据

					// 设置obj的名字 为 button
					gobjSub.name = "Ui_RankItem";

					// 设置 玩家名字
					UILabel ui_txt_name = gobjSub.transform.FindChild ("txt_name").GetComponent<UILabel> ();

					// 设置 关卡
					UISprite ui_uiguan = gobjSub.transform.FindChild ("ui_guan").GetComponent<UISprite> ();

					// 设置 名次
					UILabel ui_txt_rank = gobjSub.transform.FindChild ("txt_rank").GetComponent<UILabel> ();

					// 设置 头像
					UISprite ui_uihead = gobjSub.transform.FindChild ("ui_head").GetComponent<UISprite> ();

					// 设置 分数
					UILabel ui_txt_score = gobjSub.transform.FindChild ("txt_score").GetComponent<UILabel> ();

					// 设置 距离
					UILabel ui_txt_distance = gobjSub.transform.FindChild ("txt_distance").GetComponent<UILabel> ();

					// 赋值
					ui_txt_distance.text = "" + (string)jsonRank ["playLoad"] [i] ["fastestDistance"];

					// 设置 名字
					ui_txt_name.text = "" + (string)jsonRank ["playLoad"] [i] ["userName"];

					// 设置 分数
					ui_txt_score.text = "" + (string)jsonRank ["playLoad"] [i] ["highScore"];

					// 设置 排名等级
					if (i == 0)
					{
						// Positions 0, 1 and 2 show the gold, silver and bronze crown sprites with
						// the number hidden; later rows show i + 1 as text.
						ui_txt_rank.gameObject.SetActive (false);
						ui_uiguan.spriteName = "huangguan";
						ui_uiguan.gameObject.SetActive (true);
					}
					else if (i == 1)
					{
						ui_txt_rank.gameObject.SetActive (false);
						ui_uiguan.spriteName = "yinguan";
						ui_uiguan.gameObject.SetActive (true);
					}
					else if (i == 2)
					{
						ui_txt_rank.gameObject.SetActive (false);
						ui_uiguan.spriteName = "tongguan";
						ui_uiguan.gameObject.SetActive (true);
					}
					else
					{
						ui_uiguan.gameObject.SetActive (false);
						ui_txt_rank.text = "" + (i + 1);
						ui_txt_rank.gameObject.SetActive (true);
					}

					// 玩家 关卡
					switch (int.Parse ("" + (string)jsonRank ["playLoad"] [i] ["highScoreRole"]))
					{
					// An unlisted role keeps the prefab's head sprite, and non-numeric text makes
					// int.Parse throw.
					case (int)Common.ROLE_TYPE.ROLE_HOUZI:
						ui_uihead.spriteName = "houzi";
						break;

					case (int)Common.ROLE_TYPE.ROLE_LONGNV:
						ui_uihead.spriteName = "longnv";
						break;

					case (int)Common.ROLE_TYPE.ROLE_CHANGE:
						ui_uihead.spriteName = "change";
						break;

					case (int)Common.ROLE_TYPE.ROLE_BAIGUJING:
						ui_uihead.spriteName = "baigujing";
						break;

					default:
						break;
					}

					// 获取当前玩家信息 他人信息隐藏
					if (playerId.Equals ("" + (string)jsonRank ["playLoad"] [i] ["playerId"]))
					{
						// The row whose playerId matches the argument is selected, filling the
						// corner display with its score and head.
						ShowPlayerInfo (gobjSub);
					}
					#endregion
				}

				// 刷新
				uiGrid.repositionNow = true;
			}
			else
			{
				GameViewRank.gameViewRank.StartCoroutine (MessageUIController.ShowMessageTip ("网络错误", 2));
			}
		}
	}
	
	/// <summary>
	/// 选中每个人的排行榜
	/// </summary>
	/// <param name="gobjItem">Gobj item.</param>
	public static void ShowPlayerInfo (GameObject gobjItem)
	{
		// The previous selection's ui_bak highlight is hidden and the new row's is shown, so one
		// row is highlighted at a time. The corner copies the row's own widgets, not the JSON.
		if (gobjItem != null && GameViewRank.gobjMessage != null)
		{
			// 反选		
			if (gobjOldSelect == null)
			{
				gobjOldSelect = gobjItem;
			}
			else
			{
				gobjOldSelect.transform.FindChild ("ui_bak").gameObject.SetActive (false);
				gobjOldSelect = gobjItem;
			}
			
			// 右上角显示玩家信息
			UILabel score = GameViewRank.gobjMessage.transform.FindChild ("ui_score/txt_score").GetComponent<UILabel> ();
			UISprite head = GameViewRank.gobjMessage.transform.FindChild ("ui_icon").GetComponent<UISprite> ();
			score.text = "" + gobjItem.transform.FindChild ("txt_score").GetComponent<UILabel> ().text;
			head.spriteName = "" + gobjItem.transform.FindChild ("ui_head").GetComponent<UISprite> ().spriteName;

			gobjItem.transform.FindChild ("ui_bak").gameObject.SetActive (true);
		}
	}


	/// <summary>
	/// 根据总距离 填充人头数据
	/// </summary>
	/// <param name="distance">Distance.</param>
	public static void ShowFriendHead (int distance)
	{
		if (GameViewRank.gobjMessage != null && jsonFriendsData != null)
		{
			// 数据量
			int count = jsonFriendsData ["playLoad"].Count;
			// A friend gets a head when their best distance lies within the 45 units ahead of the
			// given distance. With distance 100, a friend at 130 qualifies, but one at 100 or 146
			// does not.
			for (int i = 0; i < count; i++)
			{
				// 排名的距离
				int curDistance = int.Parse ("" + (string)jsonFriendsData ["playLoad"] [i] ["fastestDistance"]);

				// 在该关卡层级
				if (curDistance - distance > 0 && curDistance - distance <= 45)
				{
					// 加载预制体 Ui_FriendHead
					GameObject gobjFriend = GameViewRank.LoadResourcesGameObject ("Prefab/Ui_FriendHead", GameViewRank.gobjMessage.transform, 0, 0, 0);
					gobjFriend.name = "Ui_FriendHead";

					// 设置 玩家名字
					UILabel ui_friend_name = gobjFriend.transform.FindChild ("txt_name").GetComponent<UILabel> ();
					
					// 设置 玩家关卡
					UISprite ui_friend_head = gobjFriend.transform.FindChild ("ui_head").GetComponent<UISprite> ();
					
					// 设置 名字
					ui_friend_name.text = "" + (string)jsonFriendsData ["playLoad"] [i] ["userName"];
					
					// 玩家 关卡
					switch (int.Parse ("" + (string)jsonFriendsData ["playLoad"] [i] ["highScoreRole"]))
					{
					case (int)Common.ROLE_TYPE.ROLE_HOUZI:
						ui_friend_head.spriteName = "houzi";
						break;
					case (int)Common.ROLE_TYPE.ROLE_LONGNV:
						ui_friend_head.spriteName = "longnv";
						break;
					case (int)Common.ROLE_TYPE.ROLE_CHANGE:
						ui_friend_head.spriteName = "change";
						break;
					case (int)Common.ROLE_TYPE.ROLE_BAIGUJING:
						ui_friend_head.spriteName = "baigujing";
						break;

					default:
						break;
					}

					//删除此排行信息 下次遍历，减少循环量
					jsonFriendsData ["playLoad"].Remove (i);
					i--;
					count--;
				}
			}
		}
	}

	/// <summary>
	/// 清楚 好友头像
	/// </summary>
	public static void DeleteFriendHead ()
	{
		// FindChild returns a single match, so each call removes one friend head.
		if (GameViewRank.gobjMessage != null && GameViewRank.gobjMessage.transform.FindChild ("Ui_FriendHead"))
		{
			Object.Destroy (GameViewRank.gobjMessage.transform.FindChild ("Ui_FriendHead").gameObject);
		}
	}

}
