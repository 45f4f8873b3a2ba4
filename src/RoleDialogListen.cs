/*
 * Advances a two-speaker dialog one line per click, using the dialog object, text array and index
 * shared through Dialog.
 */
using UnityEngine;

public class RoleDialogListen : MonoBehaviour {
	
	public delegate void DelegateStatus();
	public static DelegateStatus delegateStatus = null;
	
	void OnClick () {
		if (Dialog.gobjDialog != null) {
			GameObject gobj = Dialog.gobjDialog;
			string[] strDialog = Dialog.strDialog;
			int index = Dialog.curDialogIndex;
			
			// A line of just # ends the dialog: the object is destroyed and the shared state
			// reset. delegateStatus must be assigned beforehand, because it is called directly.
			if( strDialog[index].Trim().Equals("#") ){
				
				GameObject.Destroy(Dialog.gobjDialog);
				Dialog.gobjDialog = null;
				Dialog.curDialogIndex = 0;

				delegateStatus.Invoke();
			} else {
				// Even indices go to the first speaker's box and odd ones to the second, moving
				// the arrow to whoever speaks; index 3, for example, fills dialog_second.
				if(index % 2 == 0){
					gobj.transform.FindChild("dialog_second/icon_arrow").gameObject.SetActive(false);
					gobj.transform.FindChild("dialog_first/icon_arrow").gameObject.SetActive(true);
					UILabel m_txt = gobj.transform.FindChild("dialog_first/txt_dialog").GetComponent<UILabel>();
					m_txt.text = "" + strDialog[index];
				}else {
					gobj.transform.FindChild("dialog_first/icon_arrow").gameObject.SetActive(false);
					gobj.transform.FindChild("dialog_second/icon_arrow").gameObject.SetActive(true);
					UILabel m_txt = gobj.transform.FindChild("dialog_second/txt_dialog").GetComponent<UILabel>();
					m_txt.text = "" + strDialog[index];   
					gobj.transform.FindChild("dialog_second").gameObject.SetActive(true);
				}
				
				Dialog.curDialogIndex++;
			}
		}
	}
	
}
