using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ASCOM.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ASCOM.PelveRen.Tests
{
    // Helpers: the driver's Profile entry, the stand-in wheel's port and log, and the forms the
    // driver opens (its setup dialog and the message boxes of DisplayException).
    static class Driver
    {
        public const string Id = "ASCOM.PelveRen.FilterWheel";
        public static readonly string WheelPort = Environment.GetEnvironmentVariable("WHEEL_PORT") ?? "/dev/ttyUSB90";

        // Starts from an empty Profile entry holding the given values (FN/FO names go to their subkeys).
        public static void Profile(params string[] nameValues)
        {
            FilterWheel.UnregisterASCOM(typeof(FilterWheel));
            using (Profile p = new Profile { DeviceType = "FilterWheel" })
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    string name = nameValues[i];
                    string subKey = name.StartsWith("FN") ? "FNames" : name.StartsWith("FO") ? "FOffsets" : "";
                    p.WriteValue(Id, name, nameValues[i + 1], subKey);
                }
        }

        public static string Stored(string name, string subKey = "")
        {
            using (Profile p = new Profile { DeviceType = "FilterWheel" })
                return p.GetValue(Id, name, subKey, null);
        }

        // Runs body while a WinForms timer hands each open form to onForm once; message boxes are
        // closed and their titles returned.
        public static List<string> WithForms(Action body, Action<Form> onForm = null)
        {
            var seen = new HashSet<Form>();
            var messages = new List<string>();
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!seen.Add(form))
                            continue;
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add(form.Text);
                            form.Close();
                        }
                        else if (onForm != null)
                            onForm(form);
                    }
                };
                timer.Start();
                body();
            }
            return messages;
        }

        // Opens the driver's setup dialog and lets work act on it as a person would.
        public static void Dialog(FilterWheel wheel, Action<SelvaDex.SetupDialogForm> work)
        {
            WithForms(wheel.SetupDialog, form => work((SelvaDex.SetupDialogForm)form));
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        // What the stand-in wheel has logged so far: a line per frame it got.
        public static string WheelLog()
        {
            string log = Environment.GetEnvironmentVariable("WHEEL_LOG");
            using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        [DllImport("libc")]
        static extern int readlink(string path, byte[] buffer, int size);

        static string LinkTarget(string path)
        {
            byte[] buffer = new byte[256];
            int length = readlink(path, buffer, buffer.Length);
            return length < 0 ? null : Encoding.UTF8.GetString(buffer, 0, length);
        }

        // Whether this process still holds the wheel's port open: a descriptor on socat's pty.
        public static bool PortOpen()
        {
            string pty = LinkTarget(WheelPort);
            return Directory.GetFiles("/proc/self/fd").Any(fd => LinkTarget(fd) == pty);
        }

        public static int InitialiseFrames()
        {
            return WheelLog().Split('\n').Count(line => line.StartsWith("frame A5 03"));
        }
    }
}
