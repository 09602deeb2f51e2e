using Xunit;

namespace CartoonApp.Tests.App
{
    public class StartTests : PhoneTest
    {
        public StartTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public void First_start_shows_the_splash_and_its_close_strip_opens_the_guest_home()
        {
            var phone = Start();
            Assert.Contains("== SubscribeSplashPage", phone.Do("screen"));

            Assert.Contains("== promotion", phone.Do("tap Handle_Tapped"));
            phone.Do("tap OnClose");
            var menu = phone.Do("menu");
            Assert.Contains("lblLogin", menu);
            Assert.DoesNotContain("lblProfile", menu);
            Assert.DoesNotContain("lblLogOut", menu);
        }
    }
}
