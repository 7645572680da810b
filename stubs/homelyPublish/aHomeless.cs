// Stand-in for the listings site's publisher (an ad service is not rebuilt). The site's ads are the
// rows of homely.xml, a DataSet's XML beside the program, and their pictures are kept in the folder
// homelyPictures beside it. An id it does not hold gives back an error text as the result.
using System;
using System.Data;
using System.IO;

namespace homelyPublish
{
    public class aHomeless
    {
        private static string folder = AppDomain.CurrentDomain.BaseDirectory;
        private static string file = Path.Combine(folder, "homely.xml");
        private static string[] adFields = { "city", "type", "dateValue", "terms", "dirus", "contact", "details", "included", "exAddress",
                                             "exType", "exTerms", "exCityCode", "yeshuv", "street", "houseNum", "cityCode", "extra1", "extra2" };

        public string Email;
        public string OfficeName;
        public string Site;
        public string Tel1;
        public string Tel2;
        public string UserName;
        public string UserPass;
        public string PirsumId;
        public string ClientIp;

        public string publish(string city, string type, string dateValue, string terms, string dirus, string contact, string details, string included, string exAddress, string exType, string exTerms, string exCityCode, string yeshuv, string street, string houseNum, string cityCode, string extra1, string extra2, object state)
        {
            DataTable ads = Load();
            int id = 1;
            foreach (DataRow ad in ads.Rows)
                id = Math.Max(id, Convert.ToInt32(ad["id"]) + 1);
            DataRow row = ads.NewRow();
            row["id"] = id.ToString();
            Fill(row, city, type, dateValue, terms, dirus, contact, details, included, exAddress, exType, exTerms, exCityCode, yeshuv, street, houseNum, cityCode, extra1, extra2);
            ads.Rows.Add(row);
            ads.DataSet.WriteXml(file);
            return id.ToString();
        }

        public string publishUpdate(string city, string type, string dateValue, string terms, string dirus, string contact, string details, string included, string exAddress, string exType, string exTerms, string exCityCode, string yeshuv, string street, string houseNum, string cityCode, string extra1, string extra2, string image1, string image2, string image3, string image4, object state)
        {
            DataTable ads = Load();
            DataRow row = Find(ads);
            if (row == null) return "error: no ad " + PirsumId;
            Fill(row, city, type, dateValue, terms, dirus, contact, details, included, exAddress, exType, exTerms, exCityCode, yeshuv, street, houseNum, cityCode, extra1, extra2);
            string pictures = Path.Combine(folder, "homelyPictures");
            Directory.CreateDirectory(pictures);
            string[] images = { image1, image2, image3, image4 };
            for (int i = 0; i < images.Length; i++)
                if (images[i] != "")
                {
                    string picture = Path.Combine(pictures, PirsumId + "_" + (i + 1) + Path.GetExtension(images[i]));
                    File.Copy(images[i], picture, true);
                    row["image" + (i + 1)] = picture;
                }
            ads.DataSet.WriteXml(file);
            return PirsumId;
        }

        public string removePublish(string city, string type, object state)
        {
            DataTable ads = Load();
            DataRow row = Find(ads);
            if (row == null) return "error: no ad " + PirsumId;
            ads.Rows.Remove(row);
            ads.DataSet.WriteXml(file);
            return PirsumId;
        }

        private DataTable Load()
        {
            DataSet site = new DataSet("homely");
            DataTable ads = site.Tables.Add("ad");
            foreach (string column in new[] { "id", "Email", "OfficeName", "Site", "Tel1", "Tel2", "UserName", "UserPass", "image1", "image2", "image3", "image4" })
                ads.Columns.Add(column);
            foreach (string column in adFields)
                ads.Columns.Add(column);
            if (File.Exists(file)) site.ReadXml(file);
            return ads;
        }

        private DataRow Find(DataTable ads)
        {
            foreach (DataRow ad in ads.Rows)
                if ((string)ad["id"] == PirsumId) return ad;
            return null;
        }

        private void Fill(DataRow row, params string[] values)
        {
            row["Email"] = Email; row["OfficeName"] = OfficeName; row["Site"] = Site;
            row["Tel1"] = Tel1; row["Tel2"] = Tel2; row["UserName"] = UserName; row["UserPass"] = UserPass;
            for (int i = 0; i < adFields.Length; i++)
                row[adFields[i]] = values[i];
        }
    }
}
