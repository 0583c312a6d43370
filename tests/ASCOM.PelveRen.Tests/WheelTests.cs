/*
 * Tests that drive a FilterWheel through its Connected and Position properties, using Driver
 * helpers to write the profile, read the wheel's log, check whether the port is open and wrap
 * calls in WithForms. Each test builds its wheel through Connect, which writes the profile before
 * constructing it. MoveTo sets a target and polls until the reading is no longer -1, and Dispose
 * disconnects and disposes whatever wheel the test left in the field.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace ASCOM.PelveRen.Tests
{
    // Connect, move and read the position over the serial line, against the stand-in wheel
    // (7 slots) that stubs/run puts behind WHEEL_PORT.
    public class WheelTests : IDisposable
    {
        FilterWheel wheel;

        void Connect(string motion = "FWD")
        {
            // The profile (port, a size of 7 and the motion mode) is written before the wheel is
            // built and connected.
            Driver.Profile("ComPort", Driver.WheelPort, "Size", "7", "Motion", motion);
            wheel = new FilterWheel();
            wheel.Connected = true;
        }

        // Moves and polls as a client does; returns the readings until the wheel arrives.
        internal static string MoveTo(FilterWheel wheel, short position)
        {
            wheel.Position = position;
            string readings = "";
            Stopwatch watch = Stopwatch.StartNew();
            short now;
            // A do-while records at least one reading even if the wheel is already there. It stops
            // at the first reading other than -1 or after 10000 ms, giving a string such as "-1 -1
            // 2".
            do
            {
                now = wheel.Position;
                readings += now + " ";
                Thread.Sleep(50);
            } while (now == -1 && watch.ElapsedMilliseconds < 10000);
            return readings.Trim();
        }

        public void Dispose()
        {
            if (wheel != null)
            {
                wheel.Connected = false;
                wheel.Dispose();
            }
        }

        [Fact]
        public void ConnectReadsTheWheelsFilterAndReconnects()
        {
            Connect();
            Assert.True(wheel.Connected);
            // Moving to 4 first means the fresh wheel's reading of 4 after reconnecting can only
            // come from the wheel itself.
            MoveTo(wheel, 4);
            wheel.Connected = false;
            Assert.False(wheel.Connected);
            wheel.Connected = true;
            Assert.True(wheel.Connected);
            wheel.Connected = false;
            wheel.Dispose();

            Connect();
            Assert.Equal(4, wheel.Position);
        }

        [Fact]
        public void PositionIsMinusOneWhileTheWheelTurnsThenTheNewPosition()
        {
            Connect();
            // Starting from 0 makes the move to 2 a real turn, so the first poll must read -1.
            MoveTo(wheel, 0);
            string readings = MoveTo(wheel, 2);
            Assert.StartsWith("-1 ", readings);
            Assert.EndsWith(" 2", readings);
        }

        [Theory]
        [InlineData("FWD", "frame A5 01 87 2D", "move from 1 to 7 backward, 1 slots")]
        [InlineData("REV", "frame A5 01 07 AD", "move from 1 to 7 forward, 6 slots")]
        public void TwoWayMotionSetsBit7OfTheMove(string motion, string frame, string move)
        {
            Connect(motion);
            MoveTo(wheel, 0);
            // Only log text written after this point is checked, so the frames of the move to 0
            // are skipped.
            int logStart = Driver.WheelLog().Length;
            MoveTo(wheel, 6);
            string log = Driver.WheelLog().Substring(logStart);
            Assert.Contains(frame + "\n" + move, log);
        }

        [Fact]
        public void AMovePastTheLastSlotIsRefusedAndThePositionStaysReadable()
        {
            Connect();
            MoveTo(wheel, 3);
            // Position 7 is one past the last index of seven slots (0 to 6). The move must throw,
            // and WithForms must collect at least one item.
            var boxes = Driver.WithForms(() => Assert.Throws<InvalidValueException>(() => wheel.Position = 7));
            Assert.NotEmpty(boxes);
            Assert.Equal(3, wheel.Position);
        }

        [Fact]
        public void ConnectingToAPortThatDoesNotExistFails()
        {
            Driver.Profile("ComPort", "/dev/ttyUSB_missing", "Size", "7");
            FilterWheel missing = new FilterWheel();
            var boxes = Driver.WithForms(() => Assert.Throws<IOException>(() => missing.Connected = true));
            Assert.Contains("SxFW Ascom Driver Exception", boxes);
            Assert.False(missing.Connected);
            missing.Dispose();
        }

        [Fact]
        public void DisposeDropsTheConnectionAndClosesThePort()
        {
            Connect();
            Assert.True(Driver.PortOpen());
            // Dispose is called without setting Connected to false first, so it alone must drop
            // the connection and close the port.
            wheel.Dispose();
            Assert.False(wheel.Connected);
            Assert.False(Driver.PortOpen());
        }

        [Fact]
        public void ASecondDriverComingAndGoingLeavesTheFirstOneWorking()
        {
            Connect();
            MoveTo(wheel, 0);
            // A second wheel is created and disposed without ever connecting, and the first must
            // still complete its move.
            new FilterWheel().Dispose();
            Driver.WithForms(() => MoveTo(wheel, 2));
            Assert.Equal(2, wheel.Position);
        }
    }
}
