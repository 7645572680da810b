/*
 * Static helpers that report the machine name, either from Windows GetComputerName or from DNS,
 * and the addresses found by resolving that name.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Net;

namespace clsNortaliaProtect
{
    public class PcDet
    {
        [DllImport("kernel32.dll")]
        public static extern bool GetComputerName(StringBuilder lpBuffer, ref int nSize);

        /// <summary>
        /// The private constructor means the class is used only through its static members.
        /// </summary>
        private PcDet() { }

        public static string getPcName()
        {
            // Uses a 100-character buffer; size passes its capacity in and receives the name's
            // length back.
            StringBuilder sb = new StringBuilder(100);
            int size = sb.Capacity;
            bool ret = GetComputerName(sb, ref size);

            return sb.ToString();
        }

        public static string getPcNameBad()
        {
            return Dns.GetHostName();
        }

        public static IPAddress[] getPcIps()
        {
            // Resolves the GetComputerName result through DNS, rather than the name from
            // Dns.GetHostName.
            string strHostName = getPcName();
            IPHostEntry ip = Dns.GetHostByName(strHostName);
            IPAddress[] ips = ip.AddressList;

            return ips;
        }
    }
}
