/*
 * Checks App.isEmailVerify against a table of addresses: surrounding spaces and multi-part domains
 * pass, while a domain without a dot, a missing @ or null fail.
 */
using Xunit;

namespace CartoonApp.Tests.App
{
    public class EmailCheckTests
    {
        [Theory]
        [InlineData("ana@correo.es", true)]
        [InlineData(" ana.lopez-1@correo.com.mx ", true)]
        [InlineData("ana@correo", false)]
        [InlineData("ana correo.es", false)]
        [InlineData("ana@correo.example", true)]
        [InlineData(null, false)]
        public void IsEmailVerify_accepts_only_well_formed_addresses(string address, bool expected)
        {
            Assert.Equal(expected, CartoonApp.App.isEmailVerify(address));
        }
    }
}
