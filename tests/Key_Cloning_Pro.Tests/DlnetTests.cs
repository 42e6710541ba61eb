/*
 * Tests the dlnet broadcast calculation and the conversion of dotted IPv4 text to reversed bytes
 * and back.
 */
using System.Net;
using Xunit;
using Zalbera.Key_Cloning_Pro;

namespace Key_Cloning_Pro.Tests
{
    public class DlnetTests
    {
        [Fact]
        public void BroadcastAddressSetsTheHostBits()
        {
            // Third octet: 17 AND 240 is 16, and OR 15 gives 31; the last octet is all host bits,
            // so it becomes 255.
            var b = dlnet.GetBroadcastAddress(IPAddress.Parse("10.1.17.5"), IPAddress.Parse("255.255.240.0"));

            Assert.Equal("10.1.31.255", b.ToString());
        }

        [Fact]
        public void DottedTextTurnsIntoReversedBytesAndBack()
        {
            var b = dlnet.CovertIPAddress("192.168.1.10");

            Assert.Equal(new byte[] { 10, 1, 168, 192 }, b);
            Assert.Equal("192.168.1.10", dlnet.ConvertIPAddress(b));
        }
    }
}
