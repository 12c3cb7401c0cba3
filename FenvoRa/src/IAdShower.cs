/*
 * Contract for showing an ad at a placement, reporting the outcome through a bool callback, and
 * checking availability.
 */
using System;

public interface IAdShower
{
    void ShowAd(E.AdPlace adPlace, Action<bool> onFinishCallBack, bool isForce);
    bool AdAvailable();
}
