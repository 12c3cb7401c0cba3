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
    // The home screen's jobs, from the title's start.
    public class HomeTests : GameFixture
    {
        UIManager_Home ToHome(params string[] beforeStart)
        {
            Run("frames:150");
            foreach (string step in beforeStart)
                Run(step);
            Run("call:UIManager_Title.OnClick_Start", "frames:5");
            // A returning player is not asked again.
            if (Object.FindObjectOfType<UI_NicknamePopup>() != null)
                Run("call:UI_NicknamePopup.OnClick_Confirm:Bob");
            Run("frames:60");
            Assert.Contains("[scene] Home", Log);
            Run("frames:2");
            return UIManager_Home.instance;
        }

        [Fact]
        public void GoingOutToSeaFadesIntoTheDive()
        {
            ToHome();
            Run("call:UIManager_Home.OnClick_Store", "frames:60");
            Assert.Contains("[scene] Ingame", Log);
        }

        [Fact]
        public void IdleFishingShowsTheTimeLeftAndPaysTheCatchIntoTheSavedMoneyOnce()
        {
            MyUtill.SaveObject.user.LastFishingTime = DateTime.Now.AddHours(-1).ToString("o");
            var home = ToHome();
            LCUser.SetInt(PrefKey.IdleFishing_timer, 3725);
            Run("call:UIManager_Home.OnClick_Ingame");
            Assert.Contains(Object.FindObjectsOfType<Popup>(), p => p.descText.text.Contains("1 2<size=16>분</size> 5<size=16>초</size>"));

            int reward = 12 * home.character.GetIdleFishingAvarageReward();
            Assert.True(reward > 0);
            Run("call:IdleFishingPopup.OnClick_IdleFishingAccept");
            Assert.Equal(reward, Global.money);
            Assert.Equal(reward, DataManager.instance.saveData.money);

            Run("pause:true", "pause:false", "frames:2", "call:IdleFishingPopup.OnClick_IdleFishingAccept");
            Assert.Equal(reward, Global.money);
        }

        [Fact]
        public void TheCatFishesAndTheCatAndBrotherAnswerATap()
        {
            var home = ToHome();
            Run("call:Global.SaveServerData:All,true", "call:UIManager_Home.OnClick_HomeCharacter");
            Assert.True(home.character.talkBox.myAnimator.GetBool("show"));
            Assert.Equal(Global.GetText(1120), home.character.talkBox.text.text);
            Run("frames:2000");
            Assert.True(home.character.resourceGain.catchCount > 1);
            Assert.Equal(Global.GetText(1130), home.character.talkBox.text.text);
            Assert.True(Global.money > 0);
            Assert.Equal(Global.money, DBManager.GetMoney());

            Run("call:UIManager_Home.OnClick_BroCharacter");
            Assert.True(home.bro.heartParticle.activeSelf);
            Assert.Equal(Global.GetText(1101), home.bro.talkBox.text.text);
            // The next start's sync from the server keeps the catch.
            int money = Global.money;
            Restart();
            Run("frames:150");
            Assert.Equal(money, DBManager.GetMoney());
        }

        [Fact]
        public void TheMailboxOpensWithNoLetterAndWithOne()
        {
            var home = ToHome();
            // No letter yet (the list outlives a test in this process).
            Global.mailIndexList.Clear();
            Run("call:UIManager_Home.OnClick_ShowMailBox", "frames:5");
            Assert.True(home.mailPanel.emptyText.gameObject.activeSelf);
            Assert.NotEqual("Mail.NomoreMail", home.mailPanel.emptyText.text);

            Run("call:UIManager_Home.OnClick_HideMailBox", "call:Global.NextDay", "call:UIManager_Home.OnClick_ShowMailBox", "frames:5");
            Assert.False(home.mailPanel.emptyText.gameObject.activeSelf);
            Assert.DoesNotContain(Log, l => l.StartsWith("ArgumentOutOfRangeException"));
        }

        [Fact]
        public void ATapOnTheWornCreatureRunsItsOwnReaction()
        {
            Global.currentCostumeType = E.CostumeType.Art;
            try
            {
                ToHome();
                Text talk = Object.FindObjectOfType<HomeArtAnimator>().GetComponentInChildren<Text>();
                string before = talk.text;
                Run("tap:HomeCostumeButton");
                Assert.NotEqual(before, talk.text);
            }
            finally { Global.currentCostumeType = E.CostumeType.Default; }
        }

        [Fact]
        public void TheMailboxListsTheDaysLettersAndTheOpenOneIsRead()
        {
            var home = ToHome("call:Global.NextDay", "call:Global.NextDay", "call:Global.NextDay");
            Assert.NotEmpty(Global.mailIndexList);
            Assert.Equal(Global.mailIndexList.Count.ToString(), home.mailNewText.text);
            Run("call:UIManager_Home.OnClick_ShowMailBox");
            Assert.Equal(DataManager.GetMailList().Count + 3, home.mailPanel.mailList.Count);
            Assert.True(UIMailPanel.IsRead(DataManager.GetMailList()[0].dataKey));
            Assert.Equal((Global.mailIndexList.Count - 1).ToString(), home.mailNewText.text);
        }

        [Fact]
        public void ASwipeAwayAndBackOpensTheNextLetter()
        {
            var home = ToHome("call:Global.NextDay", "call:Global.NextDay", "call:Global.NextDay");
            Run("call:UIManager_Home.OnClick_ShowMailBox", "frames:5");
            DropUIMail.mailValueX = -100;
            home.mailPanel.OnPointerUp(null);
            Run("frames:30");
            DropUIMail.mailValueX = 0;
            home.mailPanel.OnPointerUp(null);
            Run("frames:30");
            Assert.True(UIMailPanel.IsRead(DataManager.GetMailList()[1].dataKey));
        }

        [Fact]
        public void AttendanceRewardIsGivenOncePerDay()
        {
            ToHome();
            Run("call:Popup_Attendance.OnClickGetReward");
            Assert.Equal(1, UserAttendanceData.GetCurrentDay());
            Assert.Equal(AttendanceReward.DAY_1_MONEY_REWARD, Global.money);

            Restart();
            var home = ToHome();
            Assert.Equal(1, UserAttendanceData.GetCurrentDay());
            Run("call:Popup_Attendance.OnClickGetReward");
            Assert.Equal(1, UserAttendanceData.GetCurrentDay());
            Assert.StartsWith("Come back in", home.systemMessage.smText.text);
        }

        [Fact]
        public void TheAttendanceCheckerPaysTheDaysRewardOnceAndTellsItsCaller()
        {
            ToHome();
            var results = new List<(CheckAttendanceResult, int)>();
            AttendanceChecker.TryGetAttendanceReward((result, day) => results.Add((result, day)));
            Run("frames:5");
            Assert.Equal(new[] { (CheckAttendanceResult.Success, 1) }, results);
            Assert.Equal(1, UserAttendanceData.GetCurrentDay());
            Assert.Equal(AttendanceReward.DAY_1_MONEY_REWARD, Global.money);

            AttendanceChecker.TryGetAttendanceReward((result, day) => results.Add((result, day)));
            Run("frames:5");
            Assert.Equal(new[] { (CheckAttendanceResult.Success, 1), (CheckAttendanceResult.TimeNotPast, 1) }, results);
            Assert.Equal(AttendanceReward.DAY_1_MONEY_REWARD, Global.money);
        }

        [Fact]
        public void TheMissionCountsTheDivesCatchAndPaysItsRewardAndItsAdTheBonus()
        {
            ToHome();
            Run("call:UIManager_Home.OnClick_ShowMissionPanel");
            Assert.Equal(E.MissionState.Accept, MissionManager.instance.GetMissionState());

            Run("scene:Ingame", "frames:30");
            Fish fish = Object.FindObjectsOfType<Fish>().First(f => f.gameObject.activeSelf);
            // The day's mission asks for one of this fish.
            var mission = MissionManager.instance;
            mission.targetFish = fish.info.id;
            mission.targetCount = 1;
            fish.Stun(5f);
            Object.FindObjectOfType<UIButton_HarpoonFire>().transform.position = fish.transform.position;
            Run("tap:UIButton_HarpoonFire", "frames:90");
            Assert.Equal(1, mission.currentCount);

            Run("scene:Home", "frames:10");
            var home = UIManager_Home.instance;
            int gear = Global.gear;
            Run("call:UIManager_Home.OnClick_ShowMissionPanel");
            Assert.Equal("1/1", home.missionText.text);
            Assert.Equal(gear + MissionManager.instance.rewardAmount, Global.gear);
            Assert.Equal(E.MissionState.Rest, MissionManager.instance.GetMissionState());

            Run("call:UIManager_Home.OnClick_MissionAd", "frames:30");
            Assert.Equal(30, CharacterController.instance.GetCharacter(Global.comeBack.item.key).exp);
        }

        [Fact]
        public void TheAdBirdPaysGearPerWatchedAdAfterItsWaitUntilTheDailyLimit()
        {
            ToHome();
            var watched = (Dictionary<E.AdPlace, DateTime>)typeof(AdWatchTimeContainer).GetField("_timeDictionary", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            int gear = Global.gear;
            for (int i = 0; i < AdConstants.GetMaxWatchCount(E.AdPlace.Home); i++)
            {
                int reward = AdConstants.GetHomeAdReward();
                Run("call:HomeAdUi.OnButtonClick", "frames:3");
                Assert.Equal(gear += reward, Global.gear);
                Run("call:HomeAdUi.OnButtonClick", "frames:3");
                Assert.Equal(gear, Global.gear);
                // The wait after an ad passes.
                watched[E.AdPlace.Home] -= AdConstants.GetMinTimeSpan(E.AdPlace.Home);
            }
            Assert.False(AdWatchTimeContainer.CanWatchAd(E.AdPlace.Home));
            Run("call:HomeAdUi.OnButtonClick", "frames:3");
            Assert.Equal(gear, Global.gear);

            // The next day, with the game still running, the ads pay again from the first reward.
            PlayerPrefs.SetString("WatchTime_Home", DateTime.UtcNow.AddDays(-1).ToString());
            int first = AdConstants.GetHomeAdReward();
            Run("call:HomeAdUi.OnButtonClick", "frames:3");
            Assert.Equal(gear + first, Global.gear);
            Assert.Equal(1, AdWatchTimeContainer.GetTodayWatchCount(E.AdPlace.Home));
        }

        [Fact]
        public void TheTraderTradesAtHisPricesAndRefusesTooLittleMoney()
        {
            ToHome();
            Global.currentWeekCoinToGearChangeCount = 0;
            int price = TraderPriceCalculator.GetCoinToGearPrice(Global.GetTraderCount(), 0);
            Global.money = price + 500;
            Global.gear = 0;
            Run("call:UIManager_Home.OnClick_ShowTraderPanel", "call:TraderPanel.OnClick_TradeCTG");
            Assert.Equal(500, Global.money);
            Assert.Equal(TraderPriceCalculator.GetCoinToGearReward(false, Global.GetTraderCount()), Global.gear);
            Assert.Equal(1, Global.currentWeekCoinToGearChangeCount);

            Run("call:TraderPanel.OnClick_TradeCTG");
            Assert.Equal(500, Global.money);
            Assert.Equal(1, Global.currentWeekCoinToGearChangeCount);

            Run("call:TraderPanel.OnClick_TradeGTC");
            Assert.Equal(0, Global.gear);
            Assert.Equal(500 + TraderPriceCalculator.GetGearToCoinPrice(Global.GetTraderCount()), Global.money);
            Global.currentWeekCoinToGearChangeCount = 0;
        }

        [Fact]
        public void CreditsAndTheCalendarWithTheSavedDay()
        {
            var home = ToHome("call:Global.NextDay");
            Run("call:UIManager_Home.OnClick_Credit", "frames:15");
            Assert.True(home.creditPanel.activeSelf);
            Run("call:UIManager_Home.OnClick_HideCredit", "frames:15");
            Assert.False(home.creditPanel.activeSelf);

            Run("call:UIManager_Home.OnClick_ShowCalendar");
            Assert.True(home.calendarRT.gameObject.activeSelf);
            Assert.Equal("DAY 2", home.calendarText.text);
            Run("call:UIManager_Home.OnClick_HideCalendar", "frames:10");
            Assert.False(home.calendarRT.gameObject.activeSelf);
        }

        [Fact]
        public void TheAquariumGateLeadsToTheAquarium()
        {
            ToHome();
            Run("tap:HomeAquariumButton", "frames:15");
            Assert.Contains("[scene] Aquarium", Log);
        }

        [Fact]
        public void TheStartSetsUpPushMessagingAndPauseSchedulesTheRemindersAndResumeRemovesThem()
        {
            // As in a new process: no user id yet.
            APIConnecter.uid = string.Empty;
            ToHome();
            Assert.NotEmpty(FenvoRa.SDK.Firebase.Instance.GetMessagingServiceToken());
            Run("pause:true");
            Assert.Contains(Log, l => l.StartsWith("[notification] scheduled 300"));
            Assert.Contains(Log, l => l.StartsWith("[notification] scheduled 100"));
            Run("pause:false");
            Assert.Contains("[notification] all cancelled", Log);
        }

        [Fact]
        public void AResumeAfterTheTimersRanOutSetsThemAgain()
        {
            ToHome();
            // The mission ad starts the timers; a new player's saved times have all passed.
            Run("call:UIManager_Home.OnClick_ShowMissionPanel", "frames:5", "call:UIManager_Home.OnClick_MissionAd", "frames:450");
            Run("pause:true", "pause:false");
            Assert.DoesNotContain(Log, l => l.StartsWith("FormatException"));
        }
    }
}
