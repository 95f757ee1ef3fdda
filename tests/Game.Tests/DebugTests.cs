using System.Linq;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class DebugTests
    {
        // A debug build: "Show console" on the debug window shows the log lines the game wrote.
        [Fact]
        public void DebugWindowShowsTheGameLog()
        {
            using (var game = new GameRun { DebugBuild = true })
            {
                var output = game.Play("until \"Другие способы входа\" 30", "tap DebugWindowLoader \"Show console\"", "show DebugWindowLoader");

                var window = output.Split('\n').Single(l => l.StartsWith("DebugWindowLoader ["));
                Assert.Contains("button=\"Hide console\"", window);
                Assert.Contains("need download files:True", window);
            }
        }
    }
}
