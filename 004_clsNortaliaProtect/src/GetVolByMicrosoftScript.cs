/*
 * Reads a drive's serial number and total size through the COM Scripting FileSystemObject.
 */
using Scripting;

namespace clsNortaliaProtect
{
    public class GetVolByMicrosoftScript
    {
        FileSystemObject fo = new FileSystemObjectClass();

        public GetVolByMicrosoftScript() { }

        public string getSerial(string drv)
        {
            int sn = fo.GetDrive(drv).SerialNumber;
            // SerialNumber is a signed int, so the uint cast prints it in the same unsigned
            // decimal form as GetVol.
            return ((uint)sn).ToString();
        }

        public string getTotalSize(string drv)
        {
            return fo.GetDrive(drv).TotalSize.ToString();
        }
    }
}
