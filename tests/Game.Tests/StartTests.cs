using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        // Bootstrap → Launch (обновление, соединение) → вход с идентификатором устройства → список → город.
        [Fact]
        public void SignInWithDeviceIdAndEnterTheTown()
        {
            using (var game = new GameRun())
            {
                var output = game.Play(GameRun.SignInToTown);

                Assert.Contains("until: \"Aldric\"", output);
                Assert.Contains("until: \"Старейшина\" at Canvas/BottomPanel", output);
                Assert.Contains(game.Server.Received(), r => r.Id == BaseRequest.LOGIN_REQUEST);
            }
        }
    }
}
