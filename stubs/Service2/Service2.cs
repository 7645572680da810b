// Stand-in for the relay web service Service2 and the office behind it: the relay is a server that
// commands other machines and is not rebuilt. Each request is answered by one ClsRemote on this
// machine, kept for the relay's life so that the per-user cache holds between calls.
using System.Collections;

namespace WebRemoting.localhost
{
    public class Service2
    {
        private static ClsRemote office = new ClsRemote();

        public object ServerSendHttpRequest(string serial, object request)
        {
            if (request is getSomethingRmt)
            {
                getSomethingRmt r = (getSomethingRmt)request;
                r.res = office.getSomething(r.txt);
            }
            else if (request is getUserDataRmt)
            {
                getUserDataRmt r = (getUserDataRmt)request;
                r.res = office.getUserData(r.path, r.dbName, r.sql, r.pageId, out r.pageCount, out r.totalFound, r.pageSize, r.userId, r.refresh, out r.errMsg);
            }
            else if (request is getUserCardDataRmt)
            {
                getUserCardDataRmt r = (getUserCardDataRmt)request;
                r.res = office.getUserCardData(r.path, r.dbName, r.sql, r.userId, out r.errMsg);
            }
            else if (request is saveUserCardDataRmt)
            {
                saveUserCardDataRmt r = (saveUserCardDataRmt)request;
                r.res = office.saveUserCardData(r.path, r.dbName, r.tableName, r.whr, ToHashtable(r.fldObj), r.userId, out r.errMsg);
            }
            else if (request is saveUserNewCardDataRmt)
            {
                saveUserNewCardDataRmt r = (saveUserNewCardDataRmt)request;
                r.res = office.saveUserNewCardData(r.path, r.dbName, r.tableName, r.whr, ToHashtable(r.fldObj), r.serialField, out r.serial, r.userId, out r.errMsg);
            }
            else if (request is ExecuteCommandRmt)
            {
                ExecuteCommandRmt r = (ExecuteCommandRmt)request;
                r.res = office.ExecuteCommand(r.path, r.dbName, r.cmdText, out r.errMsg);
            }
            else if (request is NextCardRmt)
            {
                NextCardRmt r = (NextCardRmt)request;
                r.res = office.NextCard(r.path, r.dbName, r.tableName, r.serialFldName, r.userId, out r.pageId, out r.serial, out r.errMsg);
            }
            else if (request is PrevCardRmt)
            {
                PrevCardRmt r = (PrevCardRmt)request;
                r.res = office.PrevCard(r.path, r.dbName, r.tableName, r.serialFldName, r.userId, out r.pageId, out r.serial, out r.errMsg);
            }
            else if (request is getChankDataRmt)
            {
                getChankDataRmt r = (getChankDataRmt)request;
                r.res = office.getChankData(r.path, r.dbName, r.sql, r.userId, out r.errMsg);
            }
            else if (request is getFileFromClientRmt)
            {
                getFileFromClientRmt r = (getFileFromClientRmt)request;
                r.fileRead = office.getFileFromClient(r.isPic, r.fileName, r.userId, out r.errMsg);
            }
            else if (request is sendFileToClientRmt)
            {
                sendFileToClientRmt r = (sendFileToClientRmt)request;
                office.sendFileToClient(r.fileSend, r.fileName, r.userId, out r.errMsg);
            }
            else return null;
            return request;
        }

        // The request carries the fields as key/value pairs; ClsRemote takes them as a Hashtable.
        private static Hashtable ToHashtable(object[] pairs)
        {
            Hashtable fields = new Hashtable();
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                fields[pairs[i]] = pairs[i + 1];
            return fields;
        }
    }
}
