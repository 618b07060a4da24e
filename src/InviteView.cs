/*
 * Builds the invite popup. Awake registers the mediator and asks for the candidate list, ShowData
 * spawns an InviteItem per player, and OnInvite sends the selected user names to the server before
 * closing the window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class InviteView : MonoBehaviour
{
	public GameObject grid;
	public GameObject itemInvite;
	public Button btnExit;
	public Button btnInvite;
	public List<InviteItem> lstUserinvite;
	List<string> userSelect = new List<string>();

	private void Awake()
	{
		Utility.ChangeFrontInObject(gameObject);
		MVC.entrance.gate.Gate.instance.registerMediator(new InviteMediator(this));
		btnExit.onClick.AddListener(() =>
		{
			CloseInvite();
		});
		btnInvite.onClick.AddListener(() =>
		{
			OnInvite();
		});
		// This is sent after registerMediator so that the mediator is already registered when the
		// list notifications go out.
		MVC.entrance.gate.Gate.instance.sendNotification(notify.UPDATE_LIST_INVITE_BO);
	}
	public void OnInvite()
	{
		for (int i = 0; i < lstUserinvite.Count; i++)
		{

			if (lstUserinvite[i].isSelect)
			{
				userSelect.Add(lstUserinvite[i].txtUserName.text);
			}
		}
		NetworkEngine.SendExtentionRequest(new InviteAction(userSelect.ToArray()));
		CloseInvite();
	}
	public void CloseInvite()
	{
		UIManager.Instance.closeWindow(ViewName.INVITE_UI, true);
	}
	private void OnDestroy()
	{
		// This matches the default id 11 that InviteMediator receives in Awake.
		MVC.entrance.gate.Gate.instance.removeMediator(11u);
	}
	public void ShowData(PlayerModel[] model)
	{
		foreach (PlayerModel item in model)
		{
			GameObject objMess = Instantiate<GameObject>(itemInvite);
			objMess.transform.SetParent(grid.transform);
			// SetParent keeps world scale by default, so local scale is reset to 1 to match the
			// prefab inside the grid.
			objMess.transform.localScale = new Vector3(1, 1, 1);
			objMess.GetComponent<InviteItem>().SetData(item.userName,item.money,item.avatar);
			lstUserinvite.Add(objMess.GetComponent<InviteItem>());

		}
	}

}
