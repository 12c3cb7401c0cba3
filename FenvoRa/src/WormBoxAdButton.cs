/*
 * Start and Update have empty bodies, so this component does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class WormBoxAdButton : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
