/*
 * Holds the server notice list, fetched asynchronously, along with coupon and promotion-reward
 * helpers built on the API client. GetNoticeList swaps in a fresh noticeDataList inside the
 * response callback, so the list stays null until the first response arrives. GetPromotionReward
 * and PromotionPopup read that list directly.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

public static class NoticeUtil
{
    public static List<FenvoRa.NoticeData> noticeDataList;

    public static void GetNoticeList()
    {
        APIConnecter.User.NoticeInfo(array =>
        {
            MyUtill.Log("Update Notice.");

            // Each response replaces the whole list rather than appending to it.
            noticeDataList = new();

            foreach (JObject noticeData in array)
            {
                noticeDataList.Add(new FenvoRa.NoticeData(noticeData));
            }

            PrintNoticeDatas();
        });
    }

    private static void PrintNoticeDatas()
    {
        if (noticeDataList == null)
            return;

        MyUtill.Log($" NoticeDatas Total: {noticeDataList.Count}");
        for (int i = 0; i < noticeDataList.Count; i++)
        {
            MyUtill.Log($" NoticeDatas {i}: {noticeDataList[i].link}");
        }
    }

    public static void UseCoupon(string coupon, Action complete = null)
    {
        APIConnecter.User.Coupon(coupon, json =>
        {
            // On success, complete runs before the result popup opens. On error, only the popup
            // opens and complete is never called.
            complete?.Invoke();
            PopupManager.OpenPopup<CouponPopup>(json);
        }, error =>
        {
            PopupManager.OpenPopup<CouponPopup>(error);
        });

    }

    public static PromotionReward GetPromotionReward()
    {
        // Returns the first notice whose link is "/", whose end time is still ahead, and which
        // carries a reward. With no match it returns a default struct with amount 0. The list must
        // already be loaded, because LINQ throws on a null source.
        return noticeDataList
            .Where(notice => notice.link == "/" && notice.endTime > MyUtill.Timestamp)
            .Where(notice => notice.promReward != null)
            .Select(notice => new PromotionReward
            {
                type = notice.promReward.type,
                amount = notice.promReward.amount,
            })
            .FirstOrDefault();
    }

    public struct PromotionReward
    {
        public E.ResourceType type;
        public int amount;
    }

}
