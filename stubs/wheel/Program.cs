// Stand-in for the SelvaDex filter wheel on a serial line (the wheel is a device these machines
// lack). It reads the driver's 4-byte frames (0xA5, command, parameter, checksum) on standard
// input, answers them on standard output, and writes a line per frame to standard error.
// Usage: mono Wheel.exe [slots]   (default 7)
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

static class Wheel
{
    const byte SOM = 0xa5;
    const int MsPerSlot = 250;
    const int InitMs = 1000;

    static int slots = 7;
    static int filter = 1;
    static long arrivesAt;
    static readonly Stopwatch clock = Stopwatch.StartNew();

    static int Main(string[] args)
    {
        if (args.Length > 0)
            slots = int.Parse(args[0]);
        Stream input = Console.OpenStandardInput();
        Stream output = Console.OpenStandardOutput();
        byte[] frame = new byte[4];
        Console.Error.WriteLine("wheel: {0} slots, at filter {1}", slots, filter);
        while (true)
        {
            // Frames start at SOM; any other byte is skipped.
            do
            {
                if (input.Read(frame, 0, 1) < 1)
                    return 0;
            } while (frame[0] != SOM);
            for (int got = 1; got < 4;)
            {
                int n = input.Read(frame, got, 4 - got);
                if (n < 1)
                    return 0;
                got += n;
            }
            Console.Error.WriteLine("frame {0:X2} {1:X2} {2:X2} {3:X2}", frame[0], frame[1], frame[2], frame[3]);
            if ((byte)(frame[0] + frame[1] + frame[2]) != frame[3])
            {
                Console.Error.WriteLine("bad checksum, no reply");
                continue;
            }
            byte[] reply = Answer(frame[1], frame[2]);
            if (reply == null)
                continue;
            reply[0] = SOM;
            reply[3] = (byte)(reply[0] + reply[1] + reply[2]);
            output.Write(reply, 0, 4);
            output.Flush();
        }
    }

    static bool Moving
    {
        get { return clock.ElapsedMilliseconds < arrivesAt; }
    }

    static byte[] Answer(byte command, byte parameter)
    {
        switch (command)
        {
            case 1:
                Move(parameter & 0x7f, (parameter & 0x80) != 0);
                return new byte[] { 0, 129, (byte)(parameter & 0x7f), 0 };
            case 2:
                return new byte[] { 0, 130, (byte)('0' + (Moving ? 0 : filter)), 0 };
            case 3:
                Console.Error.WriteLine("initialise: homing to filter 1");
                Thread.Sleep(InitMs);
                filter = 1;
                arrivesAt = 0;
                return new byte[] { 0, 131, (byte)('0' + slots), 0 };
            default:
                Console.Error.WriteLine("unknown command, no reply");
                return null;
        }
    }

    static void Move(int to, bool twoWay)
    {
        if (to < 1 || to > slots)
        {
            Console.Error.WriteLine("move to {0}: no such filter", to);
            return;
        }
        int forward = (to - filter + slots) % slots;
        int backward = slots - forward;
        bool turnBack = twoWay && backward < forward;
        int passes = turnBack ? backward : forward;
        Console.Error.WriteLine("move from {0} to {1} {2}, {3} slots", filter, to, turnBack ? "backward" : "forward", passes);
        filter = to;
        arrivesAt = clock.ElapsedMilliseconds + passes * MsPerSlot;
    }
}
