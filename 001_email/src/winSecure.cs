using System.Data.OleDb;
using WebRemoting;

namespace mdnLib
{
    /// <summary>
    /// Connections to the office's databases in the program's folder, with the key in its key.txt
    /// </summary>
    public class winSecure
    {
        private string path;

        public winSecure(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// An unopened connection to a database in the program's folder
        /// </summary>
        public OleDbConnection getServerDataConnection(string dbName)
        {
            OleDbConnection cn = new OleDbConnection();
            cn.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
                "Jet OLEDB:Database Locking Mode=0;Jet OLEDB:Database Password=;Data Source=" +
                "\"" + path + "\\" + dbName + "\";" +
                "Password=;Jet OLEDB:Engine Type=4;" +
                "Jet OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=\";pwd=" + ClsRemote.ReturnSecretDataCode(ClsRemote.getServerKey(path)) + "\";Mode=Share Deny None;Jet OLEDB:New Database Password=;" +
                "Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False";
            return cn;
        }
    }
}
