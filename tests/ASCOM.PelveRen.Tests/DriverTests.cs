using System;
using Microsoft.Win32;
using Xunit;

namespace ASCOM.PelveRen.Tests
{
    // Registration, the Profile's names and offsets, and the driver's identity: no wheel needed.
    public class DriverTests
    {
        [Fact]
        public void RegisterAndUnregisterKeepTheProfileEntry()
        {
            const string key = @"Software\ASCOM\FilterWheel Drivers\" + Driver.Id;
            FilterWheel.UnregisterASCOM(typeof(FilterWheel));
            FilterWheel.RegisterASCOM(typeof(FilterWheel));
            using (RegistryKey entry = Registry.CurrentUser.OpenSubKey(key))
                Assert.Equal("SelvaDex Filter Wheels", entry.GetValue(""));

            FilterWheel.UnregisterASCOM(typeof(FilterWheel));
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
        }

        [Fact]
        public void NamesAndOffsetsComeFromTheProfileSizedToTheWheel()
        {
            Driver.Profile("Size", "7", "FN1", "Red", "FN2", "Green", "FN3", "Blue", "FN4", "Lum",
                "FN5", "Ha", "FN6", "OIII", "FN7", "SII", "FN8", "Unused",
                "FO1", "10", "FO2", "-20", "FO3", "30", "FO4", "0", "FO5", "5", "FO6", "6", "FO7", "-7");
            FilterWheel wheel = new FilterWheel();
            Assert.Equal(new[] { "Red", "Green", "Blue", "Lum", "Ha", "OIII", "SII" }, wheel.Names);
            Assert.Equal(new[] { 10, -20, 30, 0, 5, 6, -7 }, wheel.FocusOffsets);
            wheel.Dispose();

            Driver.Profile();
            wheel = new FilterWheel();
            Assert.Equal(new[] { "Filter1", "Filter2", "Filter3", "Filter4", "Filter5" }, wheel.Names);
            Assert.Equal(new int[5], wheel.FocusOffsets);
            wheel.Dispose();
        }

        [Fact]
        public void IdentityAndUnimplementedCommands()
        {
            Driver.Profile();
            FilterWheel wheel = new FilterWheel();
            Assert.Equal("SelvaDex, Universal Filter Wheel (V2)", wheel.Description);
            Assert.Contains("Version 2.0.1.0", wheel.DriverInfo);
            Assert.Equal("2.0", wheel.DriverVersion);
            Assert.Equal(2, wheel.InterfaceVersion);
            Assert.Equal("Ascom.SxUFW (v2) ", wheel.Name);
            Assert.Empty(wheel.SupportedActions);
            Assert.Throws<MethodNotImplementedException>(() => wheel.Action("a", ""));
            Assert.Throws<MethodNotImplementedException>(() => wheel.CommandBlind("c", true));
            Assert.Throws<MethodNotImplementedException>(() => wheel.CommandBool("c", true));
            Assert.Throws<MethodNotImplementedException>(() => wheel.CommandString("c", true));
            wheel.Dispose();
        }
    }
}
