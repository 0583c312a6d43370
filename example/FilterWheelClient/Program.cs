// The example client: it does the part of an ASCOM client program, which on Windows creates the
// driver through COM, and calls it through IFilterWheelV2.
// Usage: FilterWheelClient [register | unregister | setup | status | move N]
using System;
using System.Diagnostics;
using System.Threading;
using ASCOM.DeviceInterface;
using ASCOM.PelveRen;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        string command = args.Length > 0 ? args[0] : "status";
        IFilterWheelV2 wheel = null;
        try
        {
            if (command == "register" || command == "unregister")
            {
                if (command == "register")
                    FilterWheel.RegisterASCOM(typeof(FilterWheel));
                else
                    FilterWheel.UnregisterASCOM(typeof(FilterWheel));
                Console.WriteLine(command + "ed " + typeof(FilterWheel).FullName);
                return 0;
            }
            wheel = new FilterWheel();
            if (command == "setup")
                wheel.SetupDialog();
            else if (command == "status")
            {
                wheel.Connected = true;
                Console.WriteLine("Description:      " + wheel.Description);
                Console.WriteLine("DriverInfo:       " + wheel.DriverInfo);
                Console.WriteLine("DriverVersion:    " + wheel.DriverVersion);
                Console.WriteLine("InterfaceVersion: " + wheel.InterfaceVersion);
                Console.WriteLine("Name:             " + wheel.Name);
                string[] names = wheel.Names;
                int[] offsets = wheel.FocusOffsets;
                for (int i = 0; i < names.Length; i++)
                    Console.WriteLine("Filter {0}: {1}, focus offset {2}", i, names[i], offsets[i]);
                Console.WriteLine("Position:         " + wheel.Position);
                wheel.Connected = false;
            }
            else if (command == "move" && args.Length > 1)
            {
                wheel.Connected = true;
                wheel.Position = short.Parse(args[1]);
                Stopwatch watch = Stopwatch.StartNew();
                short position;
                while ((position = wheel.Position) == -1 && watch.Elapsed.TotalSeconds < 30)
                {
                    Console.WriteLine("Position: -1 (moving)");
                    Thread.Sleep(100);
                }
                Console.WriteLine("Position: " + position);
                wheel.Connected = false;
            }
            else
            {
                Console.Error.WriteLine("usage: FilterWheelClient [register | unregister | setup | status | move N]");
                return 2;
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
        finally
        {
            if (wheel != null)
                wheel.Dispose();
        }
    }
}
