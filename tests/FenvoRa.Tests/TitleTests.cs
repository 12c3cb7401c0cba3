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
            Game.Run("frames:150");

            var title = Object.FindObjectOfType<UIManager_Title>();
            Assert.True(DataManager.Instance.TsvLoaded);
            Assert.NotEmpty(DataManager.instance.allFishDatas);
            Assert.False(string.IsNullOrEmpty(APIConnecter.uid));
            Assert.Contains("[sound] BGM Title_BGM", Log);
            Assert.Contains(Log, l => l.StartsWith("[ui] UIManager_Title/versionText: Version: "));
            Assert.True(title.continueButtonObject.activeSelf);
            Assert.True(title.continueButtonObject.GetComponent<Button>().interactable);
        }
    }
}
