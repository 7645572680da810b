/*
 * Reaches a .NET Remoting object over TCP and sends the stored path and database name with each
 * query or save. It keeps the last returned DataSet so that indexed reads can use it. Field edits
 * made through the string indexer are staged in a Hashtable and sent together by SaveCard, so the
 * expected order is OpenCard, then assignments, then SaveCard.
 */
using System;
using System.Collections;
using System.Data;

namespace WebRemoting
{
    public class RemoteCall
    {
        private string mIp;
        private string mPath;
        private string mDbName;
        private DataSet mDs;
        /// <summary>
        /// Holds staged field values keyed by field name. Only OpenCard clears it, so values set
        /// after OpenRecordset are kept until the next OpenCard.
        /// </summary>
        private Hashtable mFlds = new Hashtable();

        public RemoteCall(string remoteIp, string remotePath, string remoteDbName)
        {
            mIp = remoteIp;
            mPath = remotePath;
            mDbName = remoteDbName;
        }

        public DataSet OpenRecordset(string sql, int pageId, out int pageCount, out int totalFound, int pageSize, int userId, bool refresh, out string errMsg)
        {
            errMsg = "";
            pageCount = 0;
            totalFound = 0;
            try
            {
                // Activator.GetObject only builds a proxy from the URL. Connection errors surface
                // on the call below and are caught here.
                ClsRemote remote = (ClsRemote)Activator.GetObject(typeof(ClsRemote), "tcp://" + mIp + ":80/webTest");
                mDs = remote.getUserData(mPath, mDbName, sql, pageId, out pageCount, out totalFound, pageSize, userId, refresh, out errMsg);
                return mDs;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                // The DataSet is dropped on failure, so the indexer getters then throw instead of
                // reading rows from an earlier result.
                mDs = null;
                return null;
            }
        }

        public DataSet OpenCard(string sql, int userId, out string errMsg)
        {
            errMsg = "";
            mFlds.Clear();
            try
            {
                ClsRemote remote = (ClsRemote)Activator.GetObject(typeof(ClsRemote), "tcp://" + mIp + ":80/webTest");
                mDs = remote.getUserCardData(mPath, mDbName, sql, userId, out errMsg);
                return mDs;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                mDs = null;
                return null;
            }
        }

        public bool SaveCard(string targetTableName, string where, int userId, out string errMsg)
        {
            errMsg = "";
            try
            {
                ClsRemote remote = (ClsRemote)Activator.GetObject(typeof(ClsRemote), "tcp://" + mIp + ":80/webTest");
                return remote.saveUserCardData(mPath, mDbName, targetTableName, where, mFlds, userId, out errMsg);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The getter reads the first row of the first table of the last result. The setter only
        /// stages the value for SaveCard, so a value just set does not show through the getter.
        /// </summary>
        public object this[string fldName]
        {
            get
            {
                return mDs.Tables[0].Rows[0][fldName];
            }
            set
            {
                mFlds[fldName] = value;
            }
        }

        public object this[int row, string fldName]
        {
            get
            {
                return mDs.Tables[0].Rows[row][fldName];
            }
        }
    }
}
