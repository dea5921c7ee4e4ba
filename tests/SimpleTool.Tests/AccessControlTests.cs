/*
 * Checks that AccessControl.SetLevel given "serwis" leaves the level at User, with IsUser true and
 * every service, production and RnD flag false.
 */
using Simple_Tool;
using Xunit;

namespace SimpleTool.Tests
{
    public class AccessControlTests
    {
        [Fact]
        public void SetLevel_RefusesPassword_StaysUser()
        {
            var access = new AccessControl();
            access.SetLevel("serwis");

            Assert.Equal(AccessControl.AccessLevel.User, access.CurrentLevel);
            Assert.True(access.IsUser);
            Assert.False(access.IsService || access.IsServiceExact || access.IsProduction
                || access.IsProductionExact || access.IsRnD);
        }
    }
}
