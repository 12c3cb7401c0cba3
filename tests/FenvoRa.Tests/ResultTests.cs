using System.Linq;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    // The result screen, its bonus and ad, the share, the ending.
    public class ResultTests : GameFixture, System.IDisposable
    {
        // The ending's statics outlive a test.
        public new void Dispose()
        {
            Global.sawEnding = false;
            ResultEndingAreaDatabase.Instance.endingArea = ResultEndingAreaDatabase.EndingArea.Normal;
            base.Dispose();
        }

        // A dive catching two fish, ended by the result button.
        int DiveAndCatchTwo()
        {
            DBManager.SetMoney(100);
            Global.money = 100;
            Run("frames:100", "scene:Ingame", "frames:30");
            foreach (Fish fish in Object.FindObjectsOfType<Fish>().ToList())
            {
                if (GameManager.catchFishList.Count == 2 || !fish.gameObject.activeSelf)
                    continue;
                fish.Stun(5f);
                Object.FindObjectOfType<UIButton_HarpoonFire>().transform.position = fish.transform.position;
                Run("tap:UIButton_HarpoonFire", "frames:90");
            }
            int total = GameManager.catchFishList.Sum(x => Mathf.RoundToInt(x.price));
            Run("call:UIManager_Ingame.OnClick_Result", "frames:200");
            return total;
        }

        // The result of a catch, without diving.
        void ResultOf(params int[] fishIds)
        {
            Run("frames:100");
            GameManager.catchFishList.Clear();
            foreach (int id in fishIds)
                GameManager.catchFishList.Add(DataManager.instance.allFishDatas[0][id]);
            Global.money = 100;
            Run("scene:Result", "frames:60");
        }

        [Fact]
        public void TheDivesCatchIsListedItsEarningsSavedOnceAndCloseGoesHome()
        {
            int total = DiveAndCatchTwo();

            Assert.Contains("[scene] Result", Log);
            Assert.Equal(2, GameManager.catchFishList.Count);
            var rows = UIManager_Result.instance.catchFishItems.Where(x => x.gameObject.activeSelf).ToList();
            Assert.Equal(GameManager.catchFishList.Select(x => x.id).Distinct(), rows.Select(x => x.info.info_id));
            Assert.All(rows, r => Assert.True(r.info.isNew && r.newIconRt.gameObject.activeSelf));
            Assert.Equal(total.ToCurrency(), UIManager_Result.instance.priceText.text);
            Assert.Equal(100 + total, DBManager.GetMoney());
            // Each caught fish falls as a dead fish and stops where it lands.
            var dead = Object.FindObjectOfType<DeadFishManager>().deadFishList;
            Assert.Equal(GameManager.catchFishList.Select(x => x.level), dead.Select(x => x.level));
            Assert.All(dead, d => Assert.True(d.finDeadFish && d.myRigidbody.gravityScale == 0f && d.transform.position.y < 4f));
            Assert.Equal(2, Log.Count(x => x.StartsWith("dead fish landed: ")));

            Run("scene:Result", "frames:60");
            Assert.Equal(100 + total, DBManager.GetMoney());

            Run("call:UIManager_Result.OnClick_Accept");
            int bonus = UIManager_Result.instance.bonusPrice;
            Run("frames:30", "call:UIManager_Result.OnClick_Close", "frames:30");
            Assert.Contains("[scene] Home", Log);
            Assert.Equal(100 + total + bonus, DBManager.GetMoney());
            Assert.Equal((100 + total + bonus).ToString(), Object.FindObjectOfType<UI_Money>().text.text);
            // A gain spent within its 0.3 s of showing: the counter ends on the lowered total.
            Global.money = 100 + total + bonus + 50;
            Global.money = 100 + total + bonus - 20;
            Run("frames:15");
            Assert.Equal((100 + total + bonus - 20).ToString(), Object.FindObjectOfType<UI_Money>().text.text);
            // The next start's sync from the server keeps the bonus.
            Restart();
            Run("frames:150");
            Assert.Equal(100 + total + bonus, DBManager.GetMoney());
        }

        [Fact]
        public void TheAdDoublesTheEarningsOnceAndTheBonusIsTakenOnce_NoneWithoutACatch()
        {
            ResultOf(1, 1, 2);
            Assert.Equal(11, UIManager_Result.instance.bonusPrice);
            Assert.False(UIManager_Result.instance.bClose);
            Run("call:UIManager_Result.OnClick_ShowAd", "frames:30", "call:UIManager_Result.OnClick_ShowAd", "call:UIManager_Result.OnClick_Accept");
            Run("frames:30");

            Assert.Single(Log.Where(x => x == "[ad] IngameReward watched"));
            // Earnings 21 and bonus 11: the ad pays 21 + 2 x 11 more.
            Assert.Equal(100 + 43, Global.money);
            Assert.Equal(Global.money, DBManager.GetMoney());
            Assert.True(UIManager_Result.instance.bClose);

            ResultOf(3);
            Run("call:UIManager_Result.OnClick_Accept", "call:UIManager_Result.OnClick_Accept", "frames:30");
            Assert.Equal(100 + 17, DBManager.GetMoney());

            // Nothing caught: no bonus, closes at once.
            ResultOf();
            Assert.False(UIManager_Result.instance.adFishPanel.gameObject.activeSelf);
            Assert.True(UIManager_Result.instance.bClose);
            Assert.Equal("0", UIManager_Result.instance.fishCountText.text);
        }

        [Fact]
        public void ShareHandsTheCaptureToTheShareSheet()
        {
            ResultOf(1);
            Run("call:UIManager_Result.OnClick_Share", "frames:70");

            Assert.Contains(Log, x => x.StartsWith("[share] ") && x.Contains("shot.png"));
            Assert.Equal(2, UIManager_Result.instance.snapshotState);
        }

        [Fact]
        public void EndingSkipsToItsResultWhichLeadsToTheAfterEndingTitle()
        {
            // An earlier result's catch is not shown by the ending's.
            ResultOf(5);
            Run("call:UIManager_Result.OnClick_Accept", "frames:30", "call:UIManager_Result.OnClick_Close", "frames:30");
            int money = Global.money;
            Log.Clear();
            Run("scene:Ending", "frames:30", "call:EndingCreditSceneSkipper.OnSkipButtonClicked", "frames:60");
            Assert.Contains("[scene] Result", Log);
            Assert.Equal("0", UIManager_Result.instance.fishCountText.text);
            Assert.Equal(ResultEndingAreaDatabase.EndingArea.Ending, ResultEndingAreaDatabase.Instance.GetEndingArea());

            Run("frames:60", "call:UIManager_Result.OnClick_Close", "frames:30");
            Assert.Contains("[scene] Title", Log.SkipWhile(x => x != "[scene] Result"));
            Assert.True(Global.sawEnding);
            Assert.True(Object.FindObjectOfType<AfterEndingTitle>(true).gameObject.activeSelf);
            Assert.Equal(ResultEndingAreaDatabase.EndingArea.Normal, ResultEndingAreaDatabase.Instance.GetEndingArea());
            Assert.Equal(money, Global.money);
        }

        [Fact]
        public void TheCreditsRunToTheirEndAndShowTheResult()
        {
            Run("frames:100", "scene:Ending", "frames:3000");
            Assert.DoesNotContain("[scene] Result", Log);
            Run("frames:900");
            Assert.Contains("[scene] Result", Log);

            // Held down, the credits run four times as fast, until they end.
            Run("scene:Ending");
            ((UnityEngine.EventSystems.IPointerDownHandler)Object.FindObjectOfType<EndingCreditSceneSkipper>()).OnPointerDown(null);
            Run("frames:980");
            Assert.Equal(2, Log.Count(x => x == "[scene] Result"));
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
