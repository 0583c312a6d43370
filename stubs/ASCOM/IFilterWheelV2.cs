// Stand-in for the ASCOM Platform: the FilterWheel interface (version 2) that a client calls.
using System.Collections;

namespace ASCOM.DeviceInterface
{
    public interface IFilterWheelV2
    {
        bool Connected { get; set; }
        string Description { get; }
        string DriverInfo { get; }
        string DriverVersion { get; }
        short InterfaceVersion { get; }
        string Name { get; }
        void SetupDialog();
        string Action(string actionName, string actionParameters);
        ArrayList SupportedActions { get; }
        void CommandBlind(string command, bool raw);
        bool CommandBool(string command, bool raw);
        string CommandString(string command, bool raw);
        void Dispose();
        int[] FocusOffsets { get; }
        string[] Names { get; }
        short Position { get; set; }
    }
}
