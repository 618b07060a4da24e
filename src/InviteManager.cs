/*
 * Holds the last player array passed to SetData and rebroadcasts it as UPDATE_LIST_INVITE whenever
 * GetDataInvite is called.
 */
using MVC.entrance.gate;
using UnityEngine;
public class InviteManager : ManagerSingleton<InviteManager>
{
    public PlayerModel[] inviteModel { get; set; }

    public void SetData(PlayerModel[] model)
    {
        inviteModel = model;
    }
    public void GetDataInvite()
    {
        Gate.instance.sendNotification(notify.UPDATE_LIST_INVITE, inviteModel);
       
    }
}
