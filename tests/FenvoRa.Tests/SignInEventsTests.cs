using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    public class SignInEventsTests : GameFixture
    {
        [Fact]
        public void J04_TheTitleShowsTheSignedInIdOnceSignedIn()
        {
            Run("frames:150", "scene:Title", "frames:5");
            string uid = LoginManager.Instance.GetCachedUid();
            Assert.NotEmpty(uid);
            Assert.Contains("[ui] UidText/_text: " + uid, Log);
        }
    }
}
