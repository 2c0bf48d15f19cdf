/*
 * Tests how single parameters parse and serialize Label=value lines, and which parameters a
 * ParameterCollection writes out or removes.
 */
using Xunit;

namespace ESMConfigurator.Tests
{
    public class ParameterTests
    {
        [Theory]
        [InlineData("UseSMS=1", "UseSMS=2")]
        [InlineData("CallAttempts=7", "CallAttempts=256")]
        [InlineData("CanModuleId=65535", "CanModuleId=-1")]
        [InlineData("GsmPin=1234", "GsmPin=12345")]
        [InlineData("BatteryVoltageCalibration=-200", "KickSens=3")]
        public void TryAssignTakesItsOwnValidLineAndKeepsTheValueOtherwise(string good, string bad)
        {
            // The parameter is looked up by the label before the equals sign; each bad line is
            // either out of range for that label or, in the last case, carries another label.
            ParameterBase parameter = new ParameterCollection().FindParameter(good.Split('=')[0]);

            Assert.True(parameter.TryAssign(good));
            Assert.False(parameter.TryAssign(bad));
            // A rejected line leaves the earlier value, so Serialize still gives back the good
            // line.
            Assert.Equal(good, parameter.Serialize());
        }

        [Fact]
        public void ToTextWritesOnlyAssignedOrSetParametersAndRemoveParameterDropsOne()
        {
            ParameterCollection parameters = new ParameterCollection();
            // A fresh collection writes nothing, because no parameter has been assigned or set.
            Assert.Equal("", parameters.ToText());

            parameters.FindParameter("KickSens").TryAssign("KickSens=5");
            ((StringParameter)parameters.FindParameter("APN")).Value = "internet";
            Assert.Equal("KickSens=5\r\nAPN=internet\r\n", parameters.ToText());

            parameters.RemoveParameter("KickSens");
            // After removal the label is no longer found and the parameter drops out of the text.
            Assert.Null(parameters.FindParameter("KickSens"));
            Assert.Equal("APN=internet\r\n", parameters.ToText());
        }
    }
}
