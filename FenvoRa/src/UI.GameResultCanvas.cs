using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Result screen of a stage: shows the fish caught in the round one by one.
    /// </summary>
    public class GameResultCanvas : MonoBehaviour
    {
        public List<Fish> resultFish = new List<Fish>();
        public float showInterval = 0.2f;

        public bool IsLoading { get; private set; }
        public bool IsShowFish { get; private set; }

        // Takes the fish to show; they are shown once the canvas is open.
        public void ShowResultFish(Fish[] fishes)
        {
            resultFish.Clear();
            resultFish.AddRange(fishes);
            IsLoading = true;
            IsShowFish = false;
        }

        public void Open()
        {
            gameObject.SetActive(true);
            StartCoroutine(CoShowFish());
        }

        private IEnumerator CoShowFish()
        {
            IsLoading = false;
            foreach (Fish fish in resultFish)
            {
                Debug.Log("[result] " + fish.name);
                yield return new WaitForSeconds(showInterval);
            }
            IsShowFish = true;
        }
    }
}
