using UnityEngine;

namespace UI
{
    /// <summary>
    /// Result screen shown at the end of a day.
    /// </summary>
    public class GameResultCanvasDayEnd : MonoBehaviour
    {
        public void Open()
        {
            gameObject.SetActive(true);
        }
    }
}
