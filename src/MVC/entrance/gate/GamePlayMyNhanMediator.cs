/*
 * Bridges Gate notifications to GamePlayMyNhanView. listReferNotification declares the ids this
 * mediator wants, and handleNotification casts each body to the type its producer in
 * GamePlayMyNhanManager sent, then calls the matching view method. Listed ids without a case fall
 * to default and do nothing. The view comes from ViewMediator and is checked with an as-cast, so a
 * view of another type turns every notification into a no-op.
 */
using MVC.interfaces;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;

namespace MVC.entrance.gate
{
    public class GamePlayMyNhanMediator : ViewMediator
    {
        /// <summary>
        /// Callers that omit id register under 4, passed to the base together with the view.
        /// </summary>
        public GamePlayMyNhanMediator(GamePlayMyNhanView view, uint id = 4) : base(id, view)
        {

        }

        override public IList<uint> listReferNotification()
        {
            return new List<uint>
            {
                NotifyConst.CNCNCN,
                NotifyConst.MYNHAN_REFRESH_GAME,
                NotifyConst.UPDATE_GAME_VALUE,
                NotifyConst.MYNHAN_UPDATE_PLAYER,
                53u,
                NotifyConst.SHOW_RESULT_SLOT,
                NotifyConst.SHOW_RESULT_MYNHAN,
                NotifyConst.MYNHAN_BET,
                NotifyConst.MYNHAN_BIG_WIN,
                19u,
                17u,
                NotifyConst.SHOW_RESULT_MATADOR,
                NotifyConst.UPDATE_CHICKEN_PRISE,
                125u,
                13u,
                122u,
                265u,
                MyNhanConst.UPDATE_VALUE_AWARD,
                MyNhanConst.UPDATE_JAR,
                MyNhanConst.START_NEW_MATCH
            };
        }

        override public void handleNotification(INotification notification)
        {
            GamePlayMyNhanView theView = _viewComponent as GamePlayMyNhanView;
            if (theView != null)
            {
                switch (notification.notifyId)
                {
                    case NotifyConst.MYNHAN_REFRESH_GAME:
                        // This notification restarts command processing on the manager singleton
                        // instead of updating the view.
                        GamePlayMyNhanManager.Instance.StartProcessCommand();
                        break;
                    case NotifyConst.UPDATE_CHICKEN_PRISE:
                        theView.HandUpdateChicken((Hashtable)notification.body);
                        break;
                    case NotifyConst.UPDATE_GAME_VALUE:
                        theView.HandViewUpdateGame((UpdateGameNuoiGaModel)notification.body);
                        break;
                    case MyNhanConst.UPDATE_VALUE_AWARD:
                        theView.ShowAwardInfo((ItemsInforMyNhanModel[])notification.body);
                        break;
                    case NotifyConst.MYNHAN_UPDATE_PLAYER:
                        // The body must be an object array with at least four entries. Index 1 is
                        // parsed as a long through its string form, so a boxed number or a numeric
                        // string both work, and index 3 must be a string.
                        object[] os = (object[])notification.body;
                        theView.UpdatePlayer(long.Parse(os[1].ToString()), (string)os[3]);
                        break;
                    case NotifyConst.SHOW_RESULT_SLOT:

                        // Copies the int array into a new List<int>, so StartRotate gets its own
                        // list.
                        List<int> result = new List<int>((int[])notification.body);
                        theView.StartRotate(result);
                        break;

                    case NotifyConst.SHOW_RESULT_MYNHAN:
                        theView.HandFinish((ItemsInforMyNhanModel)(notification.body));
                        break;

                    case 17u:
                        theView.HandOpentCoffer((OpentCofferMyNhanModel)(notification.body));
                        break;

                    case MyNhanConst.UPDATE_JAR:
                        theView.UpdateJar((JarUpdate)(notification.body));
                        break;

                    case MyNhanConst.START_NEW_MATCH:
                        // NewMatch runs as a coroutine on the view, so the view's GameObject must
                        // be active, because Unity will not start coroutines on inactive objects.
                        theView.StartCoroutine(theView.NewMatch());
                        break;


                    default:
                        break;
                }
            }
        }
    }
}
