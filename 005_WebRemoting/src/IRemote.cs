/*
 * Declares the remote data and file operations that a client performs for a given path and
 * database name. Each operation reports failure through an errMsg out parameter, and the HTTP
 * implementation does not throw when no reply arrives.
 */
using System.Data;

namespace WebRemoting
{
    public interface IRemote
    {
        string getSomething(string txt);
        /// <summary>
        /// pageId and pageSize pick which page of the query result to return. pageCount and
        /// totalFound come back together with the DataSet.
        /// </summary>
        DataSet getUserData(string path, string dbName, string sql, int pageId, out int pageCount, out int totalFound, int pageSize, int userId, bool refresh, out string errMsg);
        DataSet getUserCardData(string path, string dbName, string sql, int userId, out string errMsg);
        /// <summary>
        /// fldObj is typed as object, but the HTTP implementation casts it to a Hashtable that maps
        /// field name to value.
        /// </summary>
        bool saveUserCardData(string path, string dbName, string tableName, string whr, object fldObj, int userId, out string errMsg);
        /// <summary>
        /// serial is filled from the reply. The HTTP implementation leaves it as an empty string
        /// when no reply arrives.
        /// </summary>
        bool saveUserNewCardData(string path, string dbName, string tableName, string whr, object fldObj, string serialField, out string serial, int userId, out string errMsg);
        bool ExecuteCommand(string path, string dbName, string cmdText, out string errMsg);
        DataSet NextCard(string path, string dbName, string tableName, string serialFldName, int userId, out int pageId, out int serial, out string errMsg);
        DataSet PrevCard(string path, string dbName, string tableName, string serialFldName, int userId, out int pageId, out int serial, out string errMsg);
        DataSet getChankData(string path, string dbName, string sql, int userId, out string errMsg);
        byte[] getFileFromClient(bool isPic, string fName, int userId, out string errMsg);
        void sendFileToClient(byte[] f, string fName, int userId, out string errMsg);
    }
}
