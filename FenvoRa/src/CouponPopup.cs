using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The answer to a coupon: a good one gives its reward (coins or gear); a refused one says why.
/// </summary>
public class CouponPopup : MonoBehaviour
{
    public Text messageText;

    public void Open(string json)
    {
        // Without a wired Text one is added, so the message always has a place to show.
        if (messageText == null)
            messageText = gameObject.AddComponent<Text>();

        JObject answer = JObject.Parse(json);
        JToken reward = answer["reward"];
        // Unless result is "ok" and a reward is present, the text shown is "data/Coupon_" plus the
        // result.
        if ((string)answer["result"] != "ok" || reward == null)
        {
            messageText.text = Global.GetText("data/Coupon_" + (string)answer["result"]);
            MyUtill.Log("coupon refused: " + (string)answer["result"]);
            return;
        }

        E.ResourceType type = (E.ResourceType)System.Enum.Parse(typeof(E.ResourceType), (string)reward["type"]);
        int amount = (int)reward["amount"];
        // Gear changes only Global.gear; coins are also written to the local database.
        if (type == E.ResourceType.Gear)
        {
            Global.gear += amount;
        }
        else
        {
            Global.money += amount;
            DBManager.SetMoney(Global.money);
        }
        // Both kinds of reward end in a server save.
        Global.SaveServerData(E.SaveType.User);
        messageText.text = string.Format(Global.GetText("data/Coupon_ok"), amount, type);
        MyUtill.Log("coupon reward " + type + " " + amount);
    }
}
