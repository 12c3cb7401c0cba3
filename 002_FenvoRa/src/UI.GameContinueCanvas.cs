using UnityEngine;

namespace UI
{
    /// <summary>
    /// Offer to continue the dive after the air ran out.
    /// </summary>
    public class GameContinueCanvas : MonoBehaviour
    {
        public void Open()
        {
            gameObject.SetActive(true);
        }
    }
}
