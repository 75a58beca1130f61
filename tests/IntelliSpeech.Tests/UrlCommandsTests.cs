/*
 * Table tests for UrlCommands. Each dps2 URL should map to its command, ignoring case in scheme
 * and word and allowing a trailing slash or query. Unknown words, comma-joined words, other
 * schemes and plain arguments give kUrlCmdNone.
 */
using DPSApp2;
using Xunit;
using Cmd = DPSApp2.UrlCommands.CustomUrlCommand;

namespace IntelliSpeech.Tests
{
    public class UrlCommandsTests
    {
        [Theory]
        [InlineData("dps2://off", Cmd.kUrlCmdOff)]
        [InlineData("DPS2://Movies/", Cmd.kUrlCmdMovies)]
        [InlineData("dps2://auth?token=abc", Cmd.kUrlCmdAuth)]
        [InlineData("dps2://syssettings", Cmd.kUrlCmdSysSettings)]
        [InlineData("dps2://", Cmd.kUrlCmdEmpty)]
        [InlineData("dps2://bogus", Cmd.kUrlCmdNone)]
        [InlineData("dps2://launch,hideicon", Cmd.kUrlCmdNone)]
        [InlineData("http://off", Cmd.kUrlCmdNone)]
        [InlineData("/uninst", Cmd.kUrlCmdNone)]
        public void CommandWordMapsToItsCommand(string url, Cmd expected)
        {
            Assert.Equal(expected, new UrlCommands().GetCmdIdFromString(url));
        }

        [Fact]
        public void AuthTokenIsReadFromTheUrl()
        {
            UrlCommands urls = new UrlCommands();
            Assert.Equal("abc", urls.GetAuthTokenFromString("dps2://auth?token=abc"));
            // Without a token parameter the result is an empty string, not null.
            Assert.Equal("", urls.GetAuthTokenFromString("dps2://auth"));
        }
    }
}
