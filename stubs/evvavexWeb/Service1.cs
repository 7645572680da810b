// Stand-in for the licence web service Service1. A licence server is not rebuilt: this one always
// refuses, whatever it is given. No key, setting or date lets it pass.
namespace clsNortaliaProtect.evvavexWeb
{
    public class Service1
    {
        public string Url;

        // 2: the office is not registered
        public int OfficeCheckMatch(string tel, string office, string serial, string size, string key)
        {
            return 2;
        }

        // 0: telephone not defined or serial number fails
        public int OfficeReg(string tel, string office, string serial, string size, string key, out string officeName)
        {
            officeName = "";
            return 0;
        }

        public int OfficeM(string tel, string office)
        {
            return 0;
        }

        // 2: the station is not registered
        public int StationSeek(string office, string stationName, string serial, string size, string pcName)
        {
            return 2;
        }

        // 4: blocked
        public int StationReg(string office, string stationName, string serial, string size, string pcName, string stationKey)
        {
            return 4;
        }

        public bool StationRemove(string office, string stationName, string serial, string size, string pcName)
        {
            return false;
        }

        public DataSet1 StationWebXrossClient(string office, DataSet1 stations, out int stationsRegistred)
        {
            stationsRegistred = 0;
            return null;
        }
    }
}
