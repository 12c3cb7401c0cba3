using UnityEngine;

namespace UI
{
    /// <summary>
    /// Continue offer with a doubled reward, made after the third round of a day.
    /// </summary>
    public class GameContinueCanvasForDouble : MonoBehaviour
    {
        public void Open()
        {
            gameObject.SetActive(true);
        }
    }
}
