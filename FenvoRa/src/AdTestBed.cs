/*
 * Test panel for one ad place. It shows whether that place has an ad ready and plays an ad through
 * AdWrapper, writing the result to statusText. It also cycles which place is selected and shown in
 * placeText.
 */
using static LC;
using static LCSDK;
using UnityEngine;
using UnityEngine.UI;

public class AdTestBed : MonoBehaviour
{
    [SerializeField]
    private Text statusText;

    [SerializeField]
    private Text placeText;

    public E.AdPlace place;

    public void Start()
    {
        statusText.text = "Ready";
        placeText.text = "" + place;
    }

    public void ShowTestSuite()
    {
        LabelSdk.ConnectSdk();
    }

    public void CheckAdAvailable()
    {
        bool isAvailable = LabelSdk.IsAdAvailable(place);
        statusText.text = "" + isAvailable;
    }

    public void ShowAd()
    {
        AdWrapper.Inst.ShowAd(place, (result) =>
        {
            statusText.text = result.ToString();
        });
    }

    private void Complete(bool value)
    {
        statusText.text = "Complete(" + value + ")";
    }

    public void ChangePlace()
    {
        // Stepping past C1 wraps back to C0, so repeated presses cycle from C0 up to C1 in enum
        // order.
        if (++place > E.AdPlace.C1)
            place = E.AdPlace.C0;

        placeText.text = "" + place;
    }
}
