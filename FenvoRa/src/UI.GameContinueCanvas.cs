using UnityEngine;

namespace UI
{
    /// <summary>
    /// Offer to continue the dive after the air ran out.
    /// </summary>
    public class GameContinueCanvas : MonoBehaviour
    {
        // Price of the first continue; each continue taken raises it by as much.
        public int price = 100;

        /// <summary>
        /// Shows the in-game continue popup: an ad or money refills the air, giving up ends the
        /// dive with its result (as does an ad that fails).
        /// </summary>
        public void Open()
        {
            gameObject.SetActive(true);
            UIManager_Ingame.instance.continuePopup.Show(price * (ContinueCount.count + 1), GameManager.instance.LastContinueState,
                () => AdWrapper.Inst.ShowAd(E.AdPlace.IngameContinue, isSuccess =>
                {
                    if (isSuccess)
                        Continue(E.ContinueState.Ad);
                    else
                        GiveUp();
                }),
                () => Continue(E.ContinueState.Money),
                GiveUp);
        }

        private void Continue(E.ContinueState type)
        {
            gameObject.SetActive(false);
            GameManager.instance.Continue(type);
        }

        private void GiveUp()
        {
            gameObject.SetActive(false);
            GameManager.instance.ShowAdCallback(false);
        }
    }
}
