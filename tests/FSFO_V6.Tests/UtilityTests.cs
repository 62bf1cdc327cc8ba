/*
 * Tests of Utility's converters and file helpers as their callers use them.
 */
using FSFO_V6.Classes;
using Xunit;

namespace FSFO_V6.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void Converters()
        {
            Assert.Equal(270, Utility.CheckStringForInt("270.8"));
        }
    }
}
