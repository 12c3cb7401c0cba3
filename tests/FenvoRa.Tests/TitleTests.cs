using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace FenvoRa.Tests
{
    public class TitleTests : GameFixture
    {
        [Fact]
        public void J01_LaunchLoadsTheDataAndReadiesTheContinueButton()
        {
            Run("frames:150");

            var title = Object.FindObjectOfType<UIManager_Title>();
            Assert.True(DataManager.Instance.TsvLoaded);
            Assert.NotEmpty(DataManager.instance.allFishDatas);
            Assert.False(string.IsNullOrEmpty(APIConnecter.uid));
            Assert.Contains("[sound] BGM Title_BGM at 1", Log);
            Assert.Contains(Log, l => l.StartsWith("[ui] UIManager_Title/versionText: Version: "));
            Assert.True(title.continueButtonObject.activeSelf);
            Assert.True(title.continueButtonObject.GetComponent<Button>().interactable);
        }

        [Fact]
        public void ConsentPopupShowsOnlyUntilThePlayerAgreed()
        {
            Run("frames:150");
            var popup = Object.FindObjectOfType<UIManager_Title>().GetComponentInChildren<GdprCheckPopup>(true);
            Assert.True(popup.gameObject.activeSelf);

            PlayerPrefs.SetInt("gdpr2", 1);
            Restart();
            Run("frames:150");

            popup = Object.FindObjectOfType<UIManager_Title>().GetComponentInChildren<GdprCheckPopup>(true);
            Assert.False(popup.gameObject.activeSelf);
            Assert.False(popup.Background.activeSelf);
        }
    }
}
