using UnityEngine;
using Xunit;

namespace FenvoRa.Tests
{
    public class DeveloperTests : GameFixture
    {
        [Fact]
        public void J77_CtrlZUndoesTheLastCommandOnce()
        {
            var commands = Object.FindObjectOfType<CommandManager>();
            int undone = 0;
            commands.Push(() => undone += 1);
            commands.Push(() => undone += 10);

            Run("key:Z");
            Assert.Equal(0, undone);
            Run("frames:1", "key:LeftControl+Z");

            Assert.Equal(10, undone);
            Assert.Equal(1, commands.GetLength());
        }
    }
}
