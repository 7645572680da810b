/*
 * Implements IRemote by packing each call's arguments into a request object and sending it through
 * Service2.ServerSendHttpRequest together with the serial set via RmtSerial. The returned object
 * is cast back to that same request type, whose fields carry the results. When the reply is null,
 * each method returns its empty result (null, false or an empty string) where it has one. It also
 * sets numeric outputs to -1 and puts a fixed message in errMsg instead of throwing. RmtSerial
 * should be assigned before the first call; until then null is sent.
 */
using System.Collections;
using System.Data;
using WebRemoting.localhost;

namespace WebRemoting
{
    public class clsHttpRemote : IRemote
    {
        /// <summary>
        /// One web-service proxy is created in the constructor and reused for every call on this
        /// instance.
        /// </summary>
        protected Service2 rmt;
        /// <summary>
        /// Passed unchanged as the first argument of every ServerSendHttpRequest call; nothing here
        /// reads or checks it otherwise.
        /// </summary>
        protected string _rmtSerial;

        public clsHttpRemote()
        {
            rmt = new Service2();
        }

        public string RmtSerial
        {
            set
            {
                _rmtSerial = value;
            }
        }

        public string getSomething(string txt)
        {
            getSomethingRmt request = new getSomethingRmt();
            request.txt = txt;
            getSomethingRmt response = (getSomethingRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            // A missing reply yields an empty string rather than null.
            if (response != null) return response.res; else return "";
        }

        public DataSet getUserData(string path, string dbName, string sql, int pageId, out int pageCount, out int totalFound, int pageSize, int userId, bool refresh, out string errMsg)
        {
            getUserDataRmt request = new getUserDataRmt();
            request.path = path;
            request.dbName = dbName;
            request.pageId = pageId;
            request.sql = sql;
            request.pageSize = pageSize;
            request.userId = userId;
            request.refresh = refresh;
            // The request type carries both inputs and outputs. pageCount, totalFound, errMsg and
            // res are read from the reply object, not from request.
            getUserDataRmt response = (getUserDataRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                pageCount = response.pageCount;
                totalFound = response.totalFound;
                errMsg = response.errMsg;
                return response.res;
            }
            else
            {
                // Out parameters must be assigned on every path. -1 marks the case where no reply
                // arrived.
                pageCount = -1;
                totalFound = -1;
                errMsg = "אין תשובה מהמשרד";
                return null;
            }
        }

        public DataSet getUserCardData(string path, string dbName, string sql, int userId, out string errMsg)
        {
            getUserCardDataRmt request = new getUserCardDataRmt();
            request.path = path;
            request.dbName = dbName;
            request.sql = sql;
            request.userId = userId;
            getUserCardDataRmt response = (getUserCardDataRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                errMsg = response.errMsg;
                return response.res;
            }
            else
            {
                errMsg = "אין תשובה מהמשרד";
                return null;
            }
        }

        public bool saveUserCardData(string path, string dbName, string tableName, string whr, object fldObj, int userId, out string errMsg)
        {
            saveUserCardDataRmt request = new saveUserCardDataRmt();
            // fldObj must be a Hashtable, such as the one RemoteCall.SaveCard passes, or the cast
            // fails. The table is flattened because the request field is a plain object array.
            Hashtable fields = (Hashtable)fldObj;
            // Keys and values are interleaved into 2 × Count slots. For example, {Name: "A", Age:
            // 3} becomes ["Name", "A", "Age", 3], or the same pairs in another order, since
            // Hashtable enumeration does not follow insertion order. An empty table gives an empty
            // array.
            object[] pairs = new object[fields.Count * 2];
            IDictionaryEnumerator enumerator = fields.GetEnumerator();
            int index = 0;
            while (enumerator.MoveNext())
            {
                pairs[index] = enumerator.Key;
                pairs[index + 1] = enumerator.Value;
                index += 2;
            }
            request.path = path;
            request.dbName = dbName;
            request.tableName = tableName;
            request.whr = whr;
            request.fldObj = pairs;
            request.userId = userId;
            saveUserCardDataRmt response = (saveUserCardDataRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                errMsg = response.errMsg;
                return response.res;
            }
            else
            {
                errMsg = "אין תשובה מהמשרד";
                return false;
            }
        }

        public bool saveUserNewCardData(string path, string dbName, string tableName, string whr, object fldObj, string serialField, out string serial, int userId, out string errMsg)
        {
            // Assigned up front because the no-reply branch does not touch serial, and an out
            // parameter needs a value on every path.
            serial = "";
            saveUserNewCardDataRmt request = new saveUserNewCardDataRmt();
            Hashtable fields = (Hashtable)fldObj;
            // Uses the same key/value interleaving as saveUserCardData, giving two slots per
            // field.
            object[] pairs = new object[fields.Count * 2];
            IDictionaryEnumerator enumerator = fields.GetEnumerator();
            int index = 0;
            while (enumerator.MoveNext())
            {
                pairs[index] = enumerator.Key;
                pairs[index + 1] = enumerator.Value;
                index += 2;
            }
            request.path = path;
            request.dbName = dbName;
            request.tableName = tableName;
            request.whr = whr;
            request.fldObj = pairs;
            // serialField is sent so the reply can fill serial, which is copied out below.
            request.serialField = serialField;
            request.userId = userId;
            saveUserNewCardDataRmt response = (saveUserNewCardDataRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                serial = response.serial;
                errMsg = response.errMsg;
                return response.res;
            }
            else
            {
                errMsg = "אין תשובה מהמשרד";
                return false;
            }
        }

        public bool ExecuteCommand(string path, string dbName, string cmdText, out string errMsg)
        {
            // Unlike the other database calls, this request sends no userId.
            ExecuteCommandRmt request = new ExecuteCommandRmt();
            request.path = path;
            request.dbName = dbName;
            request.cmdText = cmdText;
            ExecuteCommandRmt response = (ExecuteCommandRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                errMsg = response.errMsg;
                return response.res;
            }
            else
            {
                errMsg = "אין תשובה מהמשרד";
                return false;
            }
        }

        public DataSet NextCard(string path, string dbName, string tableName, string serialFldName, int userId, out int pageId, out int serial, out string errMsg)
        {
            NextCardRmt request = new NextCardRmt();
            request.path = path;
            request.dbName = dbName;
            request.tableName = tableName;
            request.serialFldName = serialFldName;
            request.userId = userId;
            NextCardRmt response = (NextCardRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                pageId = response.pageId;
                serial = response.serial;
                errMsg = response.errMsg;
                return response.res;
            }
            else
            {
                // Both outputs are -1 on no reply, like the counts in getUserData.
                pageId = -1;
                serial = -1;
                errMsg = "אין תשובה מהשרד";
                return null;
            }
        }

        public DataSet PrevCard(string path, string dbName, string tableName, string serialFldName, int userId, out int pageId, out int serial, out string errMsg)
        {
            PrevCardRmt request = new PrevCardRmt();
            request.path = path;
            request.dbName = dbName;
            request.tableName = tableName;
            request.serialFldName = serialFldName;
            request.userId = userId;
            PrevCardRmt response = (PrevCardRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                pageId = response.pageId;
                serial = response.serial;
                errMsg = response.errMsg;
                return response.res;
            }
            else
            {
                pageId = -1;
                serial = -1;
                errMsg = "אין תשובה מהשרד";
                return null;
            }
        }

        public DataSet getChankData(string path, string dbName, string sql, int userId, out string errMsg)
        {
            getChankDataRmt request = new getChankDataRmt();
            request.path = path;
            request.dbName = dbName;
            request.sql = sql;
            request.userId = userId;
            getChankDataRmt response = (getChankDataRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                errMsg = response.errMsg;
                return response.res;
            }
            else
            {
                errMsg = "אין תשובה מהמשרד";
                return null;
            }
        }

        public byte[] getFileFromClient(bool isPic, string fName, int userId, out string errMsg)
        {
            getFileFromClientRmt request = new getFileFromClientRmt();
            request.isPic = isPic;
            request.fileName = fName;
            request.userId = userId;
            // The file contents come back in fileRead. The request carries only the name, the
            // isPic flag and the user.
            getFileFromClientRmt response = (getFileFromClientRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                errMsg = response.errMsg;
                return response.fileRead;
            }
            else
            {
                errMsg = "אין תשובה מהמשרד";
                return null;
            }
        }

        public void sendFileToClient(byte[] f, string fName, int userId, out string errMsg)
        {
            // The bytes travel in fileSend. The method returns nothing, so errMsg from the reply
            // is the only outcome a caller sees.
            sendFileToClientRmt request = new sendFileToClientRmt();
            request.fileName = fName;
            request.fileSend = f;
            request.userId = userId;
            sendFileToClientRmt response = (sendFileToClientRmt)rmt.ServerSendHttpRequest(_rmtSerial, request);
            if (response != null)
            {
                errMsg = response.errMsg;
            }
            else
            {
                // This fixed text is the only sign that no reply arrived, since there is no return
                // value.
                errMsg = "אין תשובה מהמשרד";
            }
        }
    }
}
