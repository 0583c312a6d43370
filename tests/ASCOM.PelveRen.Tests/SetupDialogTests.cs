using System;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ASCOM.PelveRen.Tests
{
    // The setup dialog as a person works it: FilterWheel.SetupDialog() opens it, the test sets its
    // controls by name and presses a button.
    public class SetupDialogTests : IDisposable
    {
        FilterWheel wheel;

        public void Dispose()
        {
            wheel.Connected = false;
            wheel.Dispose();
        }

        static void Edit(Form dialog)
        {
            Driver.Find<TextBox>(dialog, "textBoxSlot0").Text = "Red";
            Driver.Find<TextBox>(dialog, "textBoxFocus1").Text = "";
            Driver.Find<TextBox>(dialog, "textBoxFocus2").Text = "-";
            Driver.Find<TextBox>(dialog, "textBoxFocus8").Text = "-25";
            Driver.Find<RadioButton>(dialog, "radioButtonSize9").Checked = true;
            Driver.Find<CheckBox>(dialog, "TwoWay").Checked = false;
        }

        [Fact]
        public void OkSavesTheSettingsAndAnEmptyOffsetAsZero()
        {
            Driver.Profile("Size", "7", "FO2", "15", "FO3", "30");
            wheel = new FilterWheel();
            Driver.Dialog(wheel, dialog => { Edit(dialog); Driver.Find<Button>(dialog, "cmdOK").PerformClick(); });

            Assert.Equal(new[] { "Red", "Filter2", "Filter3", "Filter4", "Filter5", "Filter6", "Filter7", "Filter8", "Filter9" }, wheel.Names);
            Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 0, -25 }, wheel.FocusOffsets);
            Assert.Equal("9", Driver.Stored("Size"));
            Assert.Equal("REV", Driver.Stored("Motion"));
            Assert.Equal("Red", Driver.Stored("FN1", "FNames"));
            Assert.Equal("-25", Driver.Stored("FO9", "FOffsets"));
            Assert.Equal("0", Driver.Stored("FO2", "FOffsets"));
        }

        [Fact]
        public void CancelKeepsTheSettings()
        {
            Driver.Profile("Size", "7");
            wheel = new FilterWheel();
            Driver.Dialog(wheel, dialog => { Edit(dialog); Driver.Find<Button>(dialog, "cmdCancel").PerformClick(); });

            Assert.Equal(7, wheel.Names.Length);
            Assert.Equal("Filter1", wheel.Names[0]);
            Assert.Equal("7", Driver.Stored("Size"));
            Assert.Null(Driver.Stored("Motion"));
        }

        [Fact]
        public void ResetSavesAndInitialisesOnlyAConnectedWheelOnce()
        {
            Driver.Profile("ComPort", Driver.WheelPort, "Size", "7");
            wheel = new FilterWheel();
            Action<string> reset = name => Driver.Dialog(wheel, dialog =>
            {
                Driver.Find<TextBox>(dialog, "textBoxSlot0").Text = name;
                Driver.Find<Button>(dialog, "cmdRetry").PerformClick();
            });
            int initialised = Driver.InitialiseFrames();
            reset("Red");
            Assert.Equal(initialised, Driver.InitialiseFrames());
            Assert.Equal("Red", Driver.Stored("FN1", "FNames"));

            wheel.Connected = true;
            wheel.Position = 3;
            reset("Blue");
            Assert.Equal(initialised + 1, Driver.InitialiseFrames());
            Assert.Equal("Blue", Driver.Stored("FN1", "FNames"));
            wheel.Connected = false;
            wheel.Connected = true;
            Assert.Equal(0, wheel.Position);
        }

        [Fact]
        public void ASmallerWheelSizeTurnsTheWheelToItsNewLastFilter()
        {
            Driver.Profile("ComPort", Driver.WheelPort, "Size", "7");
            wheel = new FilterWheel();
            wheel.Connected = true;
            WheelTests.MoveTo(wheel, 6);
            Driver.Dialog(wheel, dialog =>
            {
                Driver.Find<RadioButton>(dialog, "radioButtonSize5").Checked = true;
                Driver.Find<Button>(dialog, "cmdOK").PerformClick();
            });

            short position = -1;
            for (int i = 0; i < 100 && (position = wheel.Position) == -1; i++)
                System.Threading.Thread.Sleep(50);
            Assert.Equal(4, position);
        }

        [Fact]
        public void ChoosingUsbWhileConnectedClosesTheSerialPort()
        {
            Driver.Profile("ComPort", Driver.WheelPort, "Size", "7");
            wheel = new FilterWheel();
            wheel.Connected = true;
            // The USB connect that follows needs Windows' hid.dll and fails here; only the old
            // port is checked.
            Record.Exception(() => Driver.Dialog(wheel, dialog =>
            {
                Driver.Find<ListBox>(dialog, "ListPort").SelectedItem = "_USB_";
                Driver.Find<Button>(dialog, "cmdOK").PerformClick();
            }));
            Assert.False(Driver.PortOpen());
        }

        [Fact]
        public void ChoosingTheWheelsPortConnectsToIt()
        {
            Driver.Profile("Size", "7");
            wheel = new FilterWheel();
            Driver.Dialog(wheel, dialog =>
            {
                Driver.Find<ListBox>(dialog, "ListPort").SelectedItem = Driver.WheelPort;
                Driver.Find<Button>(dialog, "cmdOK").PerformClick();
            });

            Assert.True(wheel.Connected);
            Assert.Equal(Driver.WheelPort, Driver.Stored("ComPort"));
        }

        [Fact]
        public void OnlyTheRowsUpToTheWheelSizeAreEnabled()
        {
            Driver.Profile("Size", "11");
            wheel = new FilterWheel();
            string rows = "", expected = "";
            Driver.Dialog(wheel, dialog =>
            {
                foreach (int size in new[] { 11, 5, 9, 7, 11, 7, 5 })
                {
                    Driver.Find<RadioButton>(dialog, "radioButtonSize" + size).Checked = true;
                    expected += new string('1', size).PadRight(11, '0') + " ";
                    rows += string.Concat(Enumerable.Range(0, 11).Select(i =>
                        Driver.Find<TextBox>(dialog, "textBoxSlot" + i).Enabled && Driver.Find<TextBox>(dialog, "textBoxFocus" + i).Enabled ? "1" : "0")) + " ";
                }
                Driver.Find<Button>(dialog, "cmdCancel").PerformClick();
            });
            Assert.Equal(expected, rows);
        }

        [Fact]
        public void DialogShowsPictureAndVersionAndTakesOnlyWholeNumbersAsOffsets()
        {
            Driver.Profile();
            wheel = new FilterWheel();
            string typed = "";
            Size picture = Size.Empty;
            string version = null;
            Driver.Dialog(wheel, dialog =>
            {
                picture = Driver.Find<PictureBox>(dialog, "picASCOM").Image.Size;
                version = Driver.Find<Label>(dialog, "VersionLabel").Text;
                TextBox offset = Driver.Find<TextBox>(dialog, "textBoxFocus0");
                offset.Text = "";
                MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (char key in "-1a-2.5")
                {
                    var e = new KeyPressEventArgs(key);
                    keyPress.Invoke(offset, new object[] { e });
                    if (!e.Handled)
                        offset.AppendText(key.ToString());
                }
                typed = offset.Text;
                Driver.Find<Button>(dialog, "cmdCancel").PerformClick();
            });
            Assert.Equal(new Size(48, 56), picture);
            Assert.Equal("Driver Version - 2.0.1.0", version);
            Assert.Equal("-125", typed);
        }
    }
}
