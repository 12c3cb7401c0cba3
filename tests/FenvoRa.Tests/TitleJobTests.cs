using System.IO;
using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    public class TitleJobTests : GameFixture
    {
        [Fact]
        public void J05_NewPlayerGivesANicknameAndEntersHome()
        {
            Game.Run("frames:150");
            Game.Run("call:UIManager_Title.OnClick_Start");
            var popup = Object.FindObjectOfType<UI_NicknamePopup>();
            Assert.True(popup.gameObject.activeInHierarchy);

            popup.OnClick_Confirm("  ");
            Game.Run("frames:30");
            Assert.True(popup.gameObject.activeSelf);
            Assert.DoesNotContain("[scene] Home", Log);

            Game.Run("call:UI_NicknamePopup.OnClick_Confirm:Bob");
            Game.Run("frames:60");
            Assert.Equal("Bob", PlayerPrefs.GetString("Nickname"));
            Assert.Contains("[scene] Home", Log);
        }

        [Fact]
        public void J05_APlayerWithASaveGoesStraightHome_AnotherAccountsSaveStopsTheStart()
        {
            Game.Run("frames:150");
            string folder = Path.Combine(Application.persistentDataPath, "PlayerIO");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "someone-else.json"), "{}");
            Game.Run("call:UIManager_Title.OnClick_Start");
            Game.Run("frames:60");
            Assert.Contains(Log, l => l.Contains("Detected Save Data"));
            Assert.DoesNotContain("[scene] Home", Log);

            File.Delete(Path.Combine(folder, "someone-else.json"));
            File.WriteAllText(Path.Combine(folder, APIConnecter.uid + ".json"), "{}");
            Game.Run("call:UIManager_Title.OnClick_Start");
            Game.Run("frames:60");
            Assert.Null(Object.FindObjectOfType<UI_NicknamePopup>());
            Assert.Contains("[scene] Home", Log);
        }
    }
}
