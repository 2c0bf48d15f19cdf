/*
 * Checks how DeviceSettings parses module text and returns it through ReadResponse, and checks the
 * type converters its properties expose to the grid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace ESMConfigurator.Tests
{
    public class DeviceSettingsTests
    {
        /// <summary>
        /// Each line ends in CRLF, so ReadResponse can be compared with it exactly, which also
        /// checks that order and formatting survive.
        /// </summary>
        private const string ModuleText = "UseSMS=1\r\nCallAttempts=3\r\nCanSpeed=500\r\nBatteryVoltageCalibration=-200\r\nAPN=internet.mts.ru\r\n";

        [Fact]
        public void ModuleTextFillsThePropertiesAndReadResponseGivesItBack()
        {
            DeviceSettings settings = new DeviceSettings(ModuleText);

            Assert.True(settings.UseSMS);
            Assert.Equal(3, settings.CallAttempts);
            Assert.Equal(500, settings.CanSpeed);
            Assert.Equal(-200, settings.BatteryVoltageCalibration);
            Assert.Equal("internet.mts.ru", settings.APN);
            Assert.Equal(ModuleText, settings.ReadResponse());
        }

        [Fact]
        public void ProcessResponseSkipsForeignLinesAndReadResponseWritesUserChanges()
        {
            // The trailing OK line in the constructor text is not treated as a setting.
            DeviceSettings settings = new DeviceSettings("KickSens=4\r\nOK\r\n");
            // These lines end in a bare newline; the unknown label, the out-of-range 300 and the
            // line without a value are all passed over, so KickSens keeps 4.
            settings.ProcessResponse("Unknown=1\nKickSens=300\nKickSens\nOK");
            Assert.Equal(4, settings.KickSens);

            settings.IPServerPort = 8080;
            // The setter refuses a five-digit PIN, and the refused value does not reach
            // ReadResponse, which lists only KickSens from reading and the port the user set.
            Assert.Throws<ArgumentException>(() => settings.GsmPin = "12345");
            Assert.Equal("KickSens=4\r\nIPServerPort=8080\r\n", settings.ReadResponse());
        }

        private static TypeConverter Converter(string name)
        {
            // The converters come from TypeDescriptor, so they are the ones the PropertyGrid would
            // use for each property.
            return TypeDescriptor.GetProperties(new DeviceSettings(""))[name].Converter;
        }

        [Fact]
        public void BoolTextConverterShowsAndParsesDaAndNet()
        {
            TypeConverter converter = Converter("UseSMS");

            Assert.Equal("Да", converter.ConvertToString(true));
            Assert.Equal("Нет", converter.ConvertToString(false));
            Assert.Equal(true, converter.ConvertFromString("Да"));
            Assert.Equal(false, converter.ConvertFromString("Нет"));
        }

        [Fact]
        public void CanSpeedConverterListsItsSpeedsAndNamesZeroAvto()
        {
            TypeConverter converter = Converter("CanSpeed");

            // Order matters here: the list is compared as 0, 500, 100.
            Assert.Equal(new ushort[] { 0, 500, 100 }, converter.GetStandardValues().Cast<ushort>());
            Assert.Equal("Авто", converter.ConvertToString((ushort)0));
            Assert.Equal("500", converter.ConvertToString((ushort)500));
            Assert.Equal((ushort)0, converter.ConvertFromString("Авто"));
            Assert.Equal((ushort)100, converter.ConvertFromString("100"));
        }

        [Fact]
        public void UShortConverterParsesTypedNumbersAndRefusesOthers()
        {
            TypeConverter converter = Converter("CanModuleId");

            // Surrounding spaces are trimmed; 70000 exceeds the ushort range and raises
            // OverflowException, while non-digits raise FormatException.
            Assert.Equal((ushort)12000, converter.ConvertFromString(" 12000 "));
            Assert.Throws<OverflowException>(() => converter.ConvertFromString("70000"));
            Assert.Throws<FormatException>(() => converter.ConvertFromString("abc"));
        }
    }
}
