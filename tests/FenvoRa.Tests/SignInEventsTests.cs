using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    public class SignInEventsTests : GameFixture
    {
        [Fact]
        public void J04_TheTitleShowsTheSignedInIdOnceSignedIn()
        {
            Game.Run("frames:150");
            Game.Run("scene:Title");
            Game.Run("frames:5");
            string uid = LoginManager.Instance.GetCachedUid();
            Assert.NotEmpty(uid);
            Assert.Contains("[ui] UidText/_text: " + uid, Log);
        }
    }
}
