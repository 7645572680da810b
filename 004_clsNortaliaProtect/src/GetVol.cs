/*
 * Reads a drive's volume serial number through the Windows GetVolumeInformation call and returns
 * it as an unsigned decimal string.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace clsNortaliaProtect
{
    public class GetVol
    {
        [DllImport("kernel32.dll")]
        private static extern long GetVolumeInformation(
            string PathName,
            StringBuilder VolumeNameBuffer,
            UInt32 VolumeNameSize,
            ref UInt32 VolumeSerialNumber,
            ref UInt32 MaximumComponentLength,
            ref UInt32 FileSystemFlags,
            StringBuilder FileSystemNameBuffer,
            UInt32 FileSystemNameSize);

        public string GetVolumeSerial(string strDriveLetter)
        {
            UInt32 serNum = 0;
            UInt32 maxCompLen = 0;
            StringBuilder VolLabel = new StringBuilder(256);
            UInt32 VolFlags = 0;
            StringBuilder FSName = new StringBuilder(256);
            // Turns a letter such as "C" into the root path "C:\" that the call expects.
            strDriveLetter += ":\\";

            // The result is not checked; if the call fails, serNum keeps its 0 and "0" is
            // returned.
            long Ret = GetVolumeInformation(strDriveLetter, VolLabel, (UInt32)VolLabel.Capacity, ref serNum, ref maxCompLen, ref VolFlags, FSName, (UInt32)FSName.Capacity);

            return Convert.ToString(serNum);
        }
    }
}
