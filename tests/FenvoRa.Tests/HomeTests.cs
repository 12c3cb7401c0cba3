using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace FenvoRa.Tests
{
    // The home screen's jobs, from the title's start as the host reaches Home.
    public class HomeTests : GameFixture
    {
        UIManager_Home ToHome(params string[] beforeStart)
        {
            Game.Run("frames:150");
            foreach (string step in beforeStart)
                Game.Run(step);
            Game.Run("call:UIManager_Title.OnClick_Start");
            Game.Run("frames:5");
            // A returning player is not asked again.
            if (Object.FindObjectOfType<UI_NicknamePopup>() != null)
                Game.Run("call:UI_NicknamePopup.OnClick_Confirm:Bob");
            Game.Run("frames:60");
            Assert.Contains("[scene] Home", Log);
            Game.Run("frames:2");
            return UIManager_Home.instance;
        }

        [Fact]
        public void J13_GoingOutToSeaFadesIntoTheDive()
        {
            ToHome();
            Game.Run("call:UIManager_Home.OnClick_Store");
            Game.Run("frames:60");
            Assert.Contains("[scene] Ingame", Log);
        }

        [Fact]
        public void J14_IdleFishingShowsTheTimeLeftAndPaysTheCatchIntoTheSavedMoneyOnce()
        {
            MyUtill.SaveObject.user.LastFishingTime = DateTime.Now.AddHours(-1).ToString("o");
            var home = ToHome();
            LCUser.SetInt(PrefKey.IdleFishing_timer, 3725);
            Game.Run("call:UIManager_Home.OnClick_Ingame");
            Assert.Contains(Object.FindObjectsOfType<Popup>(), p => p.descText.text.Contains("1 2<size=16>분</size> 5<size=16>초</size>"));

            int reward = 12 * home.character.GetIdleFishingAvarageReward();
            Assert.True(reward > 0);
            Game.Run("call:IdleFishingPopup.OnClick_IdleFishingAccept");
            Assert.Equal(reward, Global.money);
            Assert.Equal(reward, DataManager.instance.saveData.money);

            Game.Run("pause:true");
            Game.Run("pause:false");
            Game.Run("frames:2");
            Game.Run("call:IdleFishingPopup.OnClick_IdleFishingAccept");
            Assert.Equal(reward, Global.money);
        }

        [Fact]
        public void J15_TheCatFishesAndTheCatAndBrotherAnswerATap()
        {
            var home = ToHome();
            Game.Run("call:UIManager_Home.OnClick_HomeCharacter");
            Assert.True(home.character.talkBox.myAnimator.GetBool("show"));
            Assert.Equal(Global.GetText(1120), home.character.talkBox.text.text);
            Game.Run("frames:2000");
            Assert.True(home.character.resourceGain.catchCount > 1);
            Assert.Equal(Global.GetText(1130), home.character.talkBox.text.text);
            Assert.True(Global.money > 0);
            Assert.Equal(Global.money, DBManager.GetMoney());

            Game.Run("call:UIManager_Home.OnClick_BroCharacter");
            Assert.True(home.bro.heartParticle.activeSelf);
            Assert.Equal(Global.GetText(1101), home.bro.talkBox.text.text);
        }

        [Fact]
        public void J17_TheMailboxOpensWithNoLetterAndWithOne()
        {
            var home = ToHome();
            // No letter yet (the list outlives a test in this process).
            Global.mailIndexList.Clear();
            Game.Run("call:UIManager_Home.OnClick_ShowMailBox");
            Game.Run("frames:5");
            Assert.True(home.mailPanel.emptyText.gameObject.activeSelf);
            Assert.NotEqual("Mail.NomoreMail", home.mailPanel.emptyText.text);

            Game.Run("call:UIManager_Home.OnClick_HideMailBox");
            Game.Run("call:Global.NextDay");
            Game.Run("call:UIManager_Home.OnClick_ShowMailBox");
            Game.Run("frames:5");
            Assert.False(home.mailPanel.emptyText.gameObject.activeSelf);
            Assert.DoesNotContain(Log, l => l.StartsWith("ArgumentOutOfRangeException"));
        }

        [Fact]
        public void J16_ATapOnTheWornCreatureRunsItsOwnReaction()
        {
            Global.currentCostumeType = E.CostumeType.Art;
            try
            {
                ToHome();
                Text talk = Object.FindObjectOfType<HomeArtAnimator>().GetComponentInChildren<Text>();
                string before = talk.text;
                Game.Run("tap:HomeCostumeButton");
                Assert.NotEqual(before, talk.text);
            }
            finally { Global.currentCostumeType = E.CostumeType.Default; }
        }

        [Fact]
        public void J17_TheMailboxListsTheDaysLettersAndTheOpenOneIsRead()
        {
            var home = ToHome("call:Global.NextDay", "call:Global.NextDay", "call:Global.NextDay");
            Assert.NotEmpty(Global.mailIndexList);
            Assert.Equal(Global.mailIndexList.Count.ToString(), home.mailNewText.text);
            Game.Run("call:UIManager_Home.OnClick_ShowMailBox");
            Assert.Equal(DataManager.GetMailList().Count + 3, home.mailPanel.mailList.Count);
            Assert.True(UIMailPanel.IsRead(DataManager.GetMailList()[0].dataKey));
            Assert.Equal((Global.mailIndexList.Count - 1).ToString(), home.mailNewText.text);
        }

        [Fact]
        public void J18_AttendanceRewardIsGivenOncePerDay()
        {
            ToHome();
            Game.Run("call:Popup_Attendance.OnClickGetReward");
            Assert.Equal(1, UserAttendanceData.GetCurrentDay());
            Assert.Equal(AttendanceReward.DAY_1_MONEY_REWARD, Global.money);

            Restart();
            var home = ToHome();
            Assert.Equal(1, UserAttendanceData.GetCurrentDay());
            Game.Run("call:Popup_Attendance.OnClickGetReward");
            Assert.Equal(1, UserAttendanceData.GetCurrentDay());
            Assert.StartsWith("Come back in", home.systemMessage.smText.text);
        }

        [Fact]
        public void J19_TheMissionCountsTheDivesCatchAndPaysItsRewardAndItsAdTheBonus()
        {
            ToHome();
            Game.Run("call:UIManager_Home.OnClick_ShowMissionPanel");
            Assert.Equal(E.MissionState.Accept, MissionManager.instance.GetMissionState());

            Game.Run("scene:Ingame");
            Game.Run("frames:30");
            Fish fish = Object.FindObjectsOfType<Fish>().First(f => f.gameObject.activeSelf);
            // The day's mission asks for one of this fish.
            var mission = MissionManager.instance;
            mission.targetFish = fish.info.id;
            mission.targetCount = 1;
            fish.Stun(5f);
            Object.FindObjectOfType<UIButton_HarpoonFire>().transform.position = fish.transform.position;
            Game.Run("tap:UIButton_HarpoonFire");
            Game.Run("frames:90");
            Assert.Equal(1, mission.currentCount);

            Game.Run("scene:Home");
            Game.Run("frames:10");
            var home = UIManager_Home.instance;
            int gear = Global.gear;
            Game.Run("call:UIManager_Home.OnClick_ShowMissionPanel");
            Assert.Equal("1/1", home.missionText.text);
            Assert.Equal(gear + MissionManager.instance.rewardAmount, Global.gear);
            Assert.Equal(E.MissionState.Rest, MissionManager.instance.GetMissionState());

            Game.Run("call:UIManager_Home.OnClick_MissionAd");
            Game.Run("frames:30");
            Assert.Equal(30, CharacterController.instance.GetCharacter(Global.comeBack.item.key).exp);
        }

        [Fact]
        public void J20_TheAdBirdPaysGearPerWatchedAdAfterItsWaitUntilTheDailyLimit()
        {
            ToHome();
            var watched = (Dictionary<E.AdPlace, DateTime>)typeof(AdWatchTimeContainer).GetField("_timeDictionary", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            int gear = Global.gear;
            for (int i = 0; i < AdConstants.GetMaxWatchCount(E.AdPlace.Home); i++)
            {
                int reward = AdConstants.GetHomeAdReward();
                Game.Run("call:HomeAdUi.OnButtonClick");
                Game.Run("frames:3");
                Assert.Equal(gear += reward, Global.gear);
                Game.Run("call:HomeAdUi.OnButtonClick");
                Game.Run("frames:3");
                Assert.Equal(gear, Global.gear);
                // The wait after an ad passes.
                watched[E.AdPlace.Home] -= AdConstants.GetMinTimeSpan(E.AdPlace.Home);
            }
            Assert.False(AdWatchTimeContainer.CanWatchAd(E.AdPlace.Home));
            Game.Run("call:HomeAdUi.OnButtonClick");
            Game.Run("frames:3");
            Assert.Equal(gear, Global.gear);
        }

        [Fact]
        public void J21_TheTraderTradesAtHisPricesAndRefusesTooLittleMoney()
        {
            ToHome();
            Global.currentWeekCoinToGearChangeCount = 0;
            int price = TraderPriceCalculator.GetCoinToGearPrice(Global.GetTraderCount(), 0);
            Global.money = price + 500;
            Global.gear = 0;
            Game.Run("call:UIManager_Home.OnClick_ShowTraderPanel");
            Game.Run("call:TraderPanel.OnClick_TradeCTG");
            Assert.Equal(500, Global.money);
            Assert.Equal(TraderPriceCalculator.GetCoinToGearReward(false, Global.GetTraderCount()), Global.gear);
            Assert.Equal(1, Global.currentWeekCoinToGearChangeCount);

            Game.Run("call:TraderPanel.OnClick_TradeCTG");
            Assert.Equal(500, Global.money);
            Assert.Equal(1, Global.currentWeekCoinToGearChangeCount);

            Game.Run("call:TraderPanel.OnClick_TradeGTC");
            Assert.Equal(0, Global.gear);
            Assert.Equal(500 + TraderPriceCalculator.GetGearToCoinPrice(Global.GetTraderCount()), Global.money);
            Global.currentWeekCoinToGearChangeCount = 0;
        }

        [Fact]
        public void J31_CreditsAndTheCalendarWithTheSavedDay()
        {
            var home = ToHome("call:Global.NextDay");
            Game.Run("call:UIManager_Home.OnClick_Credit");
            Game.Run("frames:15");
            Assert.True(home.creditPanel.activeSelf);
            Game.Run("call:UIManager_Home.OnClick_HideCredit");
            Game.Run("frames:15");
            Assert.False(home.creditPanel.activeSelf);

            Game.Run("call:UIManager_Home.OnClick_ShowCalendar");
            Assert.True(home.calendarRT.gameObject.activeSelf);
            Assert.Equal("DAY 2", home.calendarText.text);
            Game.Run("call:UIManager_Home.OnClick_HideCalendar");
            Game.Run("frames:10");
            Assert.False(home.calendarRT.gameObject.activeSelf);
        }

        [Fact]
        public void J36_TheAquariumGateLeadsToTheAquarium()
        {
            ToHome();
            Game.Run("tap:HomeAquariumButton");
            Game.Run("frames:15");
            Assert.Contains("[scene] Aquarium", Log);
        }

        [Fact]
        public void J37_TheStartSetsUpPushMessagingAndPauseSchedulesTheRemindersAndResumeRemovesThem()
        {
            // As in a new process, no user id is known yet: the title runs the game's start settings.
            APIConnecter.uid = string.Empty;
            ToHome();
            Assert.NotEmpty(FenvoRa.SDK.Firebase.Instance.GetMessagingServiceToken());
            Game.Run("pause:true");
            Assert.Contains(Log, l => l.StartsWith("[notification] scheduled 300"));
            Assert.Contains(Log, l => l.StartsWith("[notification] scheduled 100"));
            Game.Run("pause:false");
            Assert.Contains("[notification] all cancelled", Log);
        }
    }
}
