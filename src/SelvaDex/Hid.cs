using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace ASCOM.SelvaDex
{
    // USB HID access through the Windows hid.dll: device attributes, report lengths, queue flush.
    internal sealed class Hid
    {
        [StructLayout(LayoutKind.Sequential)]
        internal struct HIDD_ATTRIBUTES
        {
            internal Int32 Size;
            internal UInt16 VendorID;
            internal UInt16 ProductID;
            internal UInt16 VersionNumber;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct HIDP_CAPS
        {
            internal UInt16 Usage;
            internal UInt16 UsagePage;
            internal UInt16 InputReportByteLength;
            internal UInt16 OutputReportByteLength;
            internal UInt16 FeatureReportByteLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            internal UInt16[] Reserved;
            internal UInt16 NumberLinkCollectionNodes;
            internal UInt16 NumberInputButtonCaps;
            internal UInt16 NumberInputValueCaps;
            internal UInt16 NumberInputDataIndices;
            internal UInt16 NumberOutputButtonCaps;
            internal UInt16 NumberOutputValueCaps;
            internal UInt16 NumberOutputDataIndices;
            internal UInt16 NumberFeatureButtonCaps;
            internal UInt16 NumberFeatureValueCaps;
            internal UInt16 NumberFeatureDataIndices;
        }

        private const Int32 HIDP_STATUS_SUCCESS = 0x110000;

        internal HIDD_ATTRIBUTES DeviceAttributes;
        internal HIDP_CAPS Capabilities;

        [DllImport("hid.dll", SetLastError = true)]
        internal static extern void HidD_GetHidGuid(ref Guid HidGuid);

        [DllImport("hid.dll", SetLastError = true)]
        internal static extern Boolean HidD_GetAttributes(SafeFileHandle HidDeviceObject, ref HIDD_ATTRIBUTES Attributes);

        [DllImport("hid.dll", SetLastError = true)]
        private static extern Boolean HidD_GetPreparsedData(SafeFileHandle HidDeviceObject, ref IntPtr PreparsedData);

        [DllImport("hid.dll", SetLastError = true)]
        private static extern Boolean HidD_FreePreparsedData(IntPtr PreparsedData);

        [DllImport("hid.dll", SetLastError = true)]
        private static extern Int32 HidP_GetCaps(IntPtr PreparsedData, ref HIDP_CAPS Capabilities);

        [DllImport("hid.dll", SetLastError = true)]
        private static extern Boolean HidD_FlushQueue(SafeFileHandle HidDeviceObject);

        // Reads the report lengths and usages of an open HID device.
        internal HIDP_CAPS GetDeviceCapabilities(SafeFileHandle hidHandle)
        {
            IntPtr preparsedData = IntPtr.Zero;
            HIDP_CAPS caps = new HIDP_CAPS();
            if (HidD_GetPreparsedData(hidHandle, ref preparsedData))
            {
                try
                {
                    if (HidP_GetCaps(preparsedData, ref caps) != HIDP_STATUS_SUCCESS)
                        caps = new HIDP_CAPS();
                }
                finally
                {
                    HidD_FreePreparsedData(preparsedData);
                }
            }
            return caps;
        }

        // Drops the input reports the device has queued.
        internal Boolean FlushQueue(SafeFileHandle hidHandle)
        {
            return HidD_FlushQueue(hidHandle);
        }
    }
}
