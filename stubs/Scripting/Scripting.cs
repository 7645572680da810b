// Stand-in for the Scripting runtime's FileSystemObject (COM, Windows only): every drive letter stands
// for the file system that holds '/', its serial as GetVolumeInformation (stubs/kernel32) gives it.
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Scripting
{
    public interface FileSystemObject
    {
        Drive GetDrive(string driveSpec);
    }

    public class FileSystemObjectClass : FileSystemObject
    {
        public Drive GetDrive(string driveSpec)
        {
            return new Drive();
        }
    }

    public class Drive
    {
        [DllImport("kernel32.dll")]
        private static extern long GetVolumeInformation(string pathName, StringBuilder volumeName, uint volumeNameSize,
            ref uint serialNumber, ref uint maximumComponentLength, ref uint fileSystemFlags, StringBuilder fileSystemName, uint fileSystemNameSize);

        public int SerialNumber
        {
            get
            {
                uint serial = 0, maxLength = 0, flags = 0;
                GetVolumeInformation("/", new StringBuilder(256), 256, ref serial, ref maxLength, ref flags, new StringBuilder(256), 256);
                return unchecked((int)serial);
            }
        }

        public object TotalSize
        {
            get { return new DriveInfo("/").TotalSize; }
        }
    }
}
