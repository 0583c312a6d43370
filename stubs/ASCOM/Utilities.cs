// Stand-in for the ASCOM Platform: ASCOM.Utilities.Profile, the driver settings store, kept in the
// registry under CurrentUser\Software\ASCOM\<DeviceType> Drivers\<driverId> (Mono keeps it in
// files), and ASCOM.Utilities.Util.
using System;
using System.Threading;
using Microsoft.Win32;

namespace ASCOM.Utilities
{
    public class Profile : IDisposable
    {
        public string DeviceType { get; set; }

        private string DriverKey(string driverId)
        {
            return @"Software\ASCOM\" + DeviceType + @" Drivers\" + driverId;
        }

        private string ValueKey(string driverId, string subKey)
        {
            return string.IsNullOrEmpty(subKey) ? DriverKey(driverId) : DriverKey(driverId) + @"\" + subKey;
        }

        public void Register(string driverId, string description)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DriverKey(driverId)))
                key.SetValue("", description);
        }

        public void Unregister(string driverId)
        {
            Registry.CurrentUser.DeleteSubKeyTree(DriverKey(driverId), false);
        }

        public string GetValue(string driverId, string name, string subKey, string defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ValueKey(driverId, subKey)))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defaultValue : value.ToString();
            }
        }

        public void WriteValue(string driverId, string name, string value)
        {
            WriteValue(driverId, name, value, string.Empty);
        }

        public void WriteValue(string driverId, string name, string value, string subKey)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ValueKey(driverId, subKey)))
                key.SetValue(name, value);
        }

        public void Dispose() { }
    }

    public class Util : IDisposable
    {
        public void WaitForMilliseconds(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        public void Dispose() { }
    }
}
