using System.Data;

namespace clsNortaliaProtect.evvavexWeb
{
    /// <summary>
    /// Typed dataset of the licence web service: the office's stations, filled from the local t2
    /// </summary>
    public class DataSet1 : DataSet
    {
        public DataSet1()
        {
            clientStation = new clientStationDataTable();
            Tables.Add(clientStation);
        }

        public clientStationDataTable clientStation { get; private set; }

        public class clientStationDataTable : clientSideDb.t2DataTable
        {
            public clientStationDataTable() : base("clientStation") { }
        }
    }
}
