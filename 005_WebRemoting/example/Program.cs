// Example host of the remote data library: serves ClsRemote over .NET Remoting where RemoteCall
// looks for it, then prints the rows of a query through RemoteCall and through clsHttpRemote.
// Arguments: database folder, database name, SQL text.
using System;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using WebRemoting;

class Program
{
    static void Main(string[] args)
    {
        ChannelServices.RegisterChannel(new TcpChannel(80), false);
        RemotingConfiguration.RegisterWellKnownServiceType(typeof(ClsRemote), "webTest", WellKnownObjectMode.Singleton);
        ClsRemote.ForwardIp = "";

        int pageCount, totalFound;
        string errMsg;
        RemoteCall call = new RemoteCall("127.0.0.1", args[0], args[1]);
        Print("RemoteCall", call.OpenRecordset(args[2], 0, out pageCount, out totalFound, 100, 1, true, out errMsg), errMsg);
        DataSet ds = new clsHttpRemote().getUserData(args[0], args[1], args[2], 0, out pageCount, out totalFound, 100, 1, true, out errMsg);
        Print("clsHttpRemote", ds, errMsg);
    }

    static void Print(string through, DataSet ds, string errMsg)
    {
        Console.WriteLine(through + ":" + (errMsg != "" ? " " + errMsg : ""));
        if (ds == null) return;
        foreach (DataRow row in ds.Tables[0].Rows)
            Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
    }
}
