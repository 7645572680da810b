// Example host of the protection library: reads the office status, registers the office and this
// station, checks the station and lists the stations waiting to be sent to the licence server.
// Arguments: database folder, database name, server key, station key, telephone, office serial, station name.
using System;
using clsNortaliaProtect;

class Program
{
    static void Main(string[] args)
    {
        clsProtect protect = new clsProtect(args[0], args[1], "localhost", "C", "C", args[2], args[3]);
        Console.WriteLine("office: " + protect.officeRegStatus);

        string officeName;
        Console.WriteLine("office registration: " + protect.OfficeRegCard(args[4], args[5], out officeName));
        Console.WriteLine("station registration: " + protect.StationReg(args[6]));
        Console.WriteLine("station check: " + protect.StationCheck());
        protect.StationNoInternet();
        Console.WriteLine("stations waiting: " + protect.StationNoInternetListDs.Rows.Count);
    }
}
