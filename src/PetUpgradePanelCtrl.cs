/*
 * Pet variant of the role upgrade panel. The inherited mCurRoleIndex counts pets from 0, and every
 * conversion to a ROLE_TYPE adds mRoleMax, so index 1 becomes role type value 5.
 */
using UnityEngine;

public class PetUpgradePanelCtrl : RoleUpgradePanelCtrl
{
	private int mRoleMax = 4;

	void Awake ()
	{
		// Path prefix for widget lookups. The per-pet arrays below hold one entry per pet, in
		// mInnerRoleList order, and are set before the base Init call.
		mFileName = "RoleUpgradePanel/Pet/LevelDiscription/";

		mInnerRoleList.Add (GameObject.Find (mFileName + "RoleBoarder/RoleBg/InnerRoleList/InnerPet1"));
		mInnerRoleList.Add (GameObject.Find (mFileName + "RoleBoarder/RoleBg/InnerRoleList/InnerPet2"));
	
		G_GameLevelStr = new string[]{"在蟠桃园关卡", "在大闹天宫关卡"};
		G_RoleAttackAddP = new int[]{10, 10};
		G_PanTaoAddP = new int[]{20, 20};

		Init ();
	}
	
	void Start ()
	{
		if (DataReadWrite.GetSingleton ().HasCurBattlePet ()) {
			mCurRoleIndex = (int)DataReadWrite.GetSingleton ().GetCurBattlePet () - mRoleMax;
			ShowRole (DataReadWrite.GetSingleton ().GetCurBattlePet ());
		} else {
			// With no saved battle pet, the panel opens on PET_HULI.
			mCurRoleIndex = (int)Common.ROLE_TYPE.PET_HULI - mRoleMax;
			ShowRole (Common.ROLE_TYPE.PET_HULI);
		}
	}
	
	public override void ShowRoleLeft ()
	{
		AudioManager.GetSingleton ().PlaySoundOnce (Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton ().audioSourceCommon);
		// The index is clamped to the list bounds; at an edge, ShowRole still redraws the same
		// pet.
		if (mCurRoleIndex > 0) {
			mCurRoleIndex--;
		}

		ShowRole((Common.ROLE_TYPE)(mCurRoleIndex + mRoleMax));
	}

	public override void ShowRoleRight ()
	{
		AudioManager.GetSingleton ().PlaySoundOnce (Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton ().audioSourceCommon);
		if (mCurRoleIndex < mInnerRoleList.Count - 1) {
			mCurRoleIndex++;
		}

		ShowRole((Common.ROLE_TYPE)(mCurRoleIndex + mRoleMax));
	}

	public override void UpgradeRole (int roleIndex)
	{
		// The argument is ignored, and the current pet's role type is passed on instead;
		// ActiveRole below does the same.
		base.UpgradeRole (mCurRoleIndex + mRoleMax);
	}

	public override void ActiveRole (int roleIndex)
	{
		base.ActiveRole(mCurRoleIndex + mRoleMax);
	}
	
	public override void OnMouseClick (GameObject btn)
	{	
		AudioManager.GetSingleton ().PlaySoundOnce (Common.COMMON_SOUND.BUTTON_CLICK, GameUIMngr.GetSingleton ().audioSourceCommon);
		switch (btn.name) {
			//出战按钮设置
		case "BattleBtn":			
			// Saves the shown pet as the battle pet, then redraws so ShowRoleBattle marks it.
			DataReadWrite.GetSingleton ().SaveCurBattlePet ((Common.ROLE_TYPE)(mCurRoleIndex + mRoleMax));
			ShowRole ((Common.ROLE_TYPE)(mCurRoleIndex + mRoleMax));
			break;
   	 	case "ActiveRoleBtn":
			{
				ActiveRole (mCurRoleIndex);
			}
			break;

		case "UpgradeRoleBtn":
			{
				UpgradeRole (mCurRoleIndex);
			}
			break;
		}	
	}
	
	public override void ShowRoleBattle (Common.ROLE_TYPE roleType)
	{
		//获取当前出战宠物
		Common.ROLE_TYPE tmpRole = DataReadWrite.GetSingleton ().GetCurBattlePet ();
		// When the shown pet is already in battle, the marker is shown and the battle button
		// disabled; otherwise only the marker is hidden.
		if (tmpRole == roleType) {	
			_roleBattle.GetComponent<UISprite> ().enabled = true;
			_battleBtn.GetComponent<UIButton> ().isEnabled = false;
		} else {
			_roleBattle.GetComponent<UISprite> ().enabled = false;
		}
	}
}
