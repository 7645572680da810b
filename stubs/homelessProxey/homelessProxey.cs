// Stand-in for the proxy web service that hands out ad jobs (a server that commands this machine is
// not rebuilt). Its jobs are the rows of homelessProxey.xml, a DataSet's XML beside the program: one
// row a job with clientIp, pirsumId, jobName ("add", "update" or "remove"), publishId and a column for
// each field the get... methods hand back; setPublishLocal writes the job's result into its row.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace homelessLocal.proxey
{
    public class homelessProxey
    {
        private static string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "homelessProxey.xml");
        private DataSet jobs = new DataSet();

        public string Url;

        public homelessProxey()
        {
            if (File.Exists(file)) jobs.ReadXml(file);
        }

        // The caller's address as this machine sees it
        public string getIp()
        {
            foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                if (ip.AddressFamily == AddressFamily.InterNetwork) return ip.ToString();
            return IPAddress.Loopback.ToString();
        }

        // The first job of this address that has no result yet; "" when there is none
        public string getJob(string clientIp, ref string pirsumId)
        {
            if (jobs.Tables.Count == 0) return "";
            foreach (DataRow row in jobs.Tables[0].Rows)
                if (Field(row, "clientIp") == clientIp && Field(row, "result") == "")
                {
                    pirsumId = Field(row, "pirsumId");
                    return Field(row, "jobName");
                }
            return "";
        }

        public void getPublishLocal(string clientIp, string pirsumId, ref string email, ref string OfficeName, ref string site, ref string tel1, ref string tel2, ref string username, ref string userpass, ref string city, ref string type, ref string dateValue, ref string terms, ref string dirus, ref string contact, ref string details, ref string included, ref string exAddress, ref string exType, ref string exTerms, ref string exCityCode, ref string yeshuv, ref string street, ref string houseNum, ref string cityCode, ref string extra1, ref string extra2)
        {
            DataRow row = Job(clientIp, pirsumId);
            email = Field(row, "email"); OfficeName = Field(row, "OfficeName"); site = Field(row, "site");
            tel1 = Field(row, "tel1"); tel2 = Field(row, "tel2"); username = Field(row, "username"); userpass = Field(row, "userpass");
            city = Field(row, "city"); type = Field(row, "type"); dateValue = Field(row, "dateValue"); terms = Field(row, "terms");
            dirus = Field(row, "dirus"); contact = Field(row, "contact"); details = Field(row, "details"); included = Field(row, "included");
            exAddress = Field(row, "exAddress"); exType = Field(row, "exType"); exTerms = Field(row, "exTerms"); exCityCode = Field(row, "exCityCode");
            yeshuv = Field(row, "yeshuv"); street = Field(row, "street"); houseNum = Field(row, "houseNum"); cityCode = Field(row, "cityCode");
            extra1 = Field(row, "extra1"); extra2 = Field(row, "extra2");
        }

        public void getPublishUpdateLocal(string clientIp, string pirsumId, ref string publishId, ref string email, ref string OfficeName, ref string site, ref string tel1, ref string tel2, ref string username, ref string userpass, ref string city, ref string type, ref string dateValue, ref string terms, ref string dirus, ref string contact, ref string details, ref string included, ref string exAddress, ref string exType, ref string exTerms, ref string exCityCode, ref string yeshuv, ref string street, ref string houseNum, ref string cityCode, ref string extra1, ref string extra2, ref string image1, ref string image2, ref string image3, ref string image4)
        {
            getPublishLocal(clientIp, pirsumId, ref email, ref OfficeName, ref site, ref tel1, ref tel2, ref username, ref userpass, ref city, ref type, ref dateValue, ref terms, ref dirus, ref contact, ref details, ref included, ref exAddress, ref exType, ref exTerms, ref exCityCode, ref yeshuv, ref street, ref houseNum, ref cityCode, ref extra1, ref extra2);
            DataRow row = Job(clientIp, pirsumId);
            publishId = Field(row, "publishId");
            image1 = Field(row, "image1"); image2 = Field(row, "image2"); image3 = Field(row, "image3"); image4 = Field(row, "image4");
        }

        public void getRemovePublishLocal(string clientIp, string pirsumId, ref string email, ref string OfficeName, ref string site, ref string tel1, ref string tel2, ref string username, ref string userpass, ref string publishId, ref string city, ref string type)
        {
            DataRow row = Job(clientIp, pirsumId);
            email = Field(row, "email"); OfficeName = Field(row, "OfficeName"); site = Field(row, "site");
            tel1 = Field(row, "tel1"); tel2 = Field(row, "tel2"); username = Field(row, "username"); userpass = Field(row, "userpass");
            publishId = Field(row, "publishId"); city = Field(row, "city"); type = Field(row, "type");
        }

        public void setPublishLocal(string clientIp, string pirsumId, string result)
        {
            DataRow row = Job(clientIp, pirsumId);
            if (!row.Table.Columns.Contains("result")) row.Table.Columns.Add("result");
            row["result"] = result;
            jobs.WriteXml(file);
        }

        private DataRow Job(string clientIp, string pirsumId)
        {
            foreach (DataRow row in jobs.Tables[0].Rows)
                if (Field(row, "clientIp") == clientIp && Field(row, "pirsumId") == pirsumId) return row;
            throw new ArgumentException("no job " + pirsumId + " for " + clientIp);
        }

        private static string Field(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !row.IsNull(column) ? row[column].ToString() : "";
        }
    }
}
