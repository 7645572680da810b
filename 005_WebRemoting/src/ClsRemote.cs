/*
 * Serves remote clients over .NET Remoting. It answers connection tests, optionally by relaying
 * them to a forwarding host. It runs queries and updates against Jet databases and pages query
 * results. It also moves file bytes in and out of a server folder. getUserData keeps each user's
 * full result, query, page id, page size and page count in the shared userDs table, and
 * getUserCardData keeps the current card there, so both must run before NextCard or PrevCard,
 * which read those entries. Every database method builds its connection string with a password
 * derived by passing key.txt in the database folder through getServerKey and then
 * ReturnSecretDataCode.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Data;
using System.Collections;
namespace WebRemoting
{
	/// <summary>
	/// Inheriting MarshalByRefObject makes clients call this object by reference through a proxy,
	/// so the fields below live on the server side between calls.
	/// </summary>
	public class ClsRemote :  MarshalByRefObject,IRemote
	{

       /// <summary>
       /// cn, cmd, da, ds, pg and rw are reassigned by every database method, so after any call
       /// they hold whatever the last call left in them.
       /// </summary>
       protected OleDbConnection cn;
       protected OleDbCommand cmd;
       protected OleDbDataAdapter da;
       /// <summary>
       /// ds holds the latest full or card result, and pg holds the page copy built by getUserData.
       /// </summary>
       protected   DataSet    ds,pg;
       protected DataRow rw;
     
        
       /// <summary>
       /// Per-user cache. The boxed int userId maps to the full result set. The string keys
       /// userId+"_sql", "_pageId", "_pageSize", "_pageCount" and "_card" hold the last query, the
       /// paging state and the current card. Because Hashtable compares object keys, the int key 5
       /// and the string "5_sql" never collide.
       /// </summary>
       protected Hashtable userDs = new Hashtable();
       
       //回叫函数
       public delegate  void callback(string msg);
       public static ClsRemote.callback CallBack;
       //转发IP
       public static string ForwardIp;
       /// <summary>
       /// port is combined with ForwardIp into the tcp URL that getSomething uses when forwarding.
       /// </summary>
       public static string port;
       //the folder that files move to and from the client in; the host may set another
       public static string FileFolder = AppDomain.CurrentDomain.BaseDirectory;
      
		public ClsRemote()
		{

		}
        /// <summary>
        /// 测试是否已经连接服务器
        /// </summary>
       public string getSomething(string txt)
       {
           //根据是否转发来返回数据
           if(ForwardIp.Trim()=="")
           {
                // With no forward address, the text is echoed with a suffix, e.g. "ping" comes
                // back as "ping ok! ".
                return txt + " ok! ";
           }
           else
           {
                //转发
                //如果是主控机，则使用转发机的IP、端口进行测试，以查看转发器是否正确工作。第二个功能就是查看转发机是否开启，如果没有开启则不能转发；
                ClsRemote masterForward = (ClsRemote)Activator.GetObject(typeof(WebRemoting.ClsRemote), "tcp://" + ForwardIp + ":" + port + "/webTest");

                // This call runs getSomething on the object published as "webTest" at the forward
                // host. If that host has its own ForwardIp set, the request hops again, so a
                // failure anywhere along the chain surfaces here as a remoting exception.
                return masterForward.getSomething(txt);
            }
       }
       /// <summary>
       /// 查询用户数据，SQL改变或要求刷新时重新查询，否则使用已有缓存，并按页返回。
       /// </summary>
       public DataSet getUserData(string path,string dbName,string sql,int pageId,out int pageCount,out int totalFound,int pageSize,int userId,Boolean refresh,out string errMsg)
       {
           
           // The out values are set first, so callers get 0 counts and an empty message even when
           // the query fails.
           errMsg = "";
           pageCount = 0;
           totalFound = 0;
           // The page id and size are stored before the query runs, so NextCard and PrevCard read
           // them even if this call later fails.
           userDs[userId + "_pageId"] = pageId;
           userDs[userId + "_pageSize"] = pageSize;
           try
           {
               // The data source is path plus a backslash plus dbName. The pwd value is derived
               // from path\key.txt, so a missing or empty key file throws inside the try and is
               // reported through errMsg.
               string con = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;"+ 
                  "Jet OLEDB:Database Locking Mode=0;Jet OLEDB:Database Password=;Data Source="+
                   "\"" + path + "\\" + dbName + "\";"+
                    "Password=;Jet OLEDB:Engine Type=4;"+
                  "Jet OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=\";pwd=" + ReturnSecretDataCode(getServerKey(path)) + "\";Mode=Share Deny None;Jet OLEDB:New Database Password=;" +
                  "Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False";
               Boolean sqlChanged = false;
               // An empty placeholder is stored on the first call so the comparison below never
               // reads a null entry.
               if (userDs[userId + "_sql"] == null) userDs[userId + "_sql"] = "";
               if (userDs[userId + "_sql"].ToString() != sql)
               { 
                   sqlChanged = true;
               }

               // The database is read only when this user has no cached set, when the SQL text
               // differs from the last one, or when refresh is true. Otherwise paging reuses the
               // cached rows without touching the file.
               if((userDs[userId]==null)||sqlChanged||refresh) 
               {
                   //access数据库连接创建
                   cn = new OleDbConnection();
                   cn.ConnectionString = con;
                   cn.Open();

                   cmd = new OleDbCommand();
                   cmd.Connection = cn;
                   cmd.CommandText = sql;
                   da = new OleDbDataAdapter();
                   da.SelectCommand = cmd;
                   ds = new DataSet();
                   da.Fill(ds, "tb");
                   // Caching the full set together with its SQL is what lets later page requests
                   // and card navigation skip the database.
                   userDs[userId] = ds;
                   userDs[userId + "_sql"] = sql;
               }
               else
               {
                     ds = (DataSet)userDs[userId];
               }
               // totalFound always counts the whole result, not just the rows of the returned
               // page.
               totalFound = ds.Tables["tb"].Rows.Count;
               // Paging happens only when rows exceed pageSize. Smaller results come back whole,
               // with pageCount reported as 0.
               if(ds.Tables["tb"].Rows.Count >pageSize)
               {

                    // The decimal cast avoids integer division: 25 rows at size 10 gives 2.5,
                    // which rounds up to 3 pages. A pageSize of 0 with rows present throws
                    // DivideByZeroException and ends in the catch.
                    pageCount = (int)Math.Ceiling(((decimal)ds.Tables["tb"].Rows.Count / (decimal)pageSize));
                    userDs[userId+"_pageCount"] = pageCount;

                    pg = new DataSet();
                    // Clone copies only the schema, including the table name "tb", so the page
                    // table is read the same way as the full one.
                    pg.Tables.Add(ds.Tables["tb"].Clone());
                    // The loop copies rows pageId*pageSize up to the next page start or the end of
                    // the data. Page 2 of 25 rows at size 10 copies rows 20 to 24. A page id past
                    // the end yields an empty table.
                    for(int i=pageId*pageSize ; (i<pageId*pageSize+pageSize)&& (i<ds.Tables["tb"].Rows.Count);i++)
                    {
                        rw = pg.Tables["tb"].NewRow();
                        for(int j=0;j< ds.Tables["tb"].Columns.Count;j++)
                        {
                            // Values are copied column by column because a DataRow cannot belong
                            // to two tables.
                            rw[j]=ds.Tables["tb"].Rows[i][j];
                        }
                        pg.Tables["tb"].Rows.Add(rw);
                    }
                    return pg; 

               }
               else
               {
                    pageCount =0;
                    userDs[userId+"_pageCount"] = pageCount;
               }
               // Returns the cached DataSet itself, not a copy.
               return ds;
           }
           catch (Exception e)
           {

               errMsg = e.Message;
               return null;
           }
           finally
           {
               // When the cache was used, cn is still the connection from an earlier call. Closing
               // an already closed OleDbConnection does nothing.
               if (cn != null) cn.Close();
           }
       }

       /// <summary>
       /// Runs the query and stores its result as this user's current card. NextCard and PrevCard
       /// locate that card's first row inside the cached page.
       /// </summary>
       public DataSet getUserCardData(string path,string dbName, string sql, int userId, out string errMsg)
       {
           errMsg = "";
           try
           {
               string con = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
                        "Jet OLEDB:Database Locking Mode=0;Jet OLEDB:Database Password=;Data Source=" +
                         "\"" + path + "\\" + dbName + "\";" +
                          "Password=;Jet OLEDB:Engine Type=4;" +
                        "Jet OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=\";pwd=" + ReturnSecretDataCode(getServerKey(path)) + "\";Mode=Share Deny None;Jet OLEDB:New Database Password=;" +
                        "Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False";
               cn = new OleDbConnection();
               cn.ConnectionString = con;
               cn.Open();

               cmd = new OleDbCommand();
               cmd.Connection = cn;
               cmd.CommandText = sql;
               da = new OleDbDataAdapter();
               da.SelectCommand = cmd;
               ds = new DataSet();
               da.Fill(ds, "tb");
               // Each successful call replaces the stored card, which NextCard and PrevCard treat
               // as the current position.
               userDs[userId + "_card"] = ds;
              
               return ds;
           }
           catch (Exception e)
           {

               errMsg = e.Message;
               return null;
           }
           finally
           {
               if (cn != null) cn.Close();
           }
         

       }
       /// <summary>
       /// Builds and runs a parameterised UPDATE from fldObj, which must be a Hashtable keyed by
       /// lowercase column name. Columns not in the table are ignored. Returns true on success, or
       /// false with errMsg filled.
       /// </summary>
       public Boolean saveUserCardData(string path,string dbName,string tableName,string whr,Object fldObj,int userId,out string  errMsg)
       {
           errMsg = "";
           try
           {
               string con = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
                           "Jet OLEDB:Database Locking Mode=0;Jet OLEDB:Database Password=;Data Source=" +
                            "\"" + path + "\\" + dbName + "\";" +
                             "Password=;Jet OLEDB:Engine Type=4;" +
                           "Jet OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=\";pwd=" + ReturnSecretDataCode(getServerKey(path)) + "\";Mode=Share Deny None;Jet OLEDB:New Database Password=;" +
                           "Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False";
               cn = new OleDbConnection();
               cn.ConnectionString = con;
               cn.Open();
               cmd = new OleDbCommand();
               cmd.Connection = cn;
               string sql = "";

               Hashtable  fldHash =(Hashtable)fldObj;
               // This select runs only to learn the table's columns and their .NET types. whr is
               // placed after a space and must carry its own "where" keyword.
               da = new OleDbDataAdapter("select * from " + tableName + " " + whr, cn);
               ds = new DataSet() ;
               da.Fill(ds, "tb");

               sql = "update " + tableName + " set ";
               for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
               {
                   //声明对象类型参数
                   OleDbParameter prm = null;
                   // Keys are matched against the lowercased column caption, so Hashtable keys
                   // must be lowercase to be found.
                   string  fldName = ds.Tables[0].Columns[i].Caption.ToLower();
                   // Columns missing from the Hashtable (a null entry) are left out of the SET
                   // list and keep their stored values.
                   if(fldHash[fldName] !=null)
                   {
                        // Each column type chooses an OleDbType and a conversion. An empty string
                        // becomes DBNull for numeric and date columns, and a value that cannot be
                        // converted throws, making the method return false.
                        if( ds.Tables[0].Columns[i].DataType==typeof(int))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Integer);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ToInt32(fldHash[fldName]);
                            else prm.Value = DBNull.Value ;
                        }
                        // Short columns are sent as OleDbType.Integer carrying an Int16 value.
                        if( ds.Tables[0].Columns[i].DataType==typeof(short))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Integer);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ToInt16(fldHash[fldName]);
                            else prm.Value = DBNull.Value ;
                        }
                        if( ds.Tables[0].Columns[i].DataType==typeof(System.Double))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Double);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ToDouble(fldHash[fldName]);
                            else prm.Value = DBNull.Value ;
                        }
                       
                        // Float columns are sent as Decimal parameters.
                        if( ds.Tables[0].Columns[i].DataType==typeof(float))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Decimal);
                           
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ToDecimal(fldHash[fldName]);
                            else prm.Value = DBNull.Value ;
                        }
                        // String columns keep an empty string as it is rather than turning it into
                        // DBNull.
                        if( ds.Tables[0].Columns[i].DataType==typeof(string))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.WChar);
                            prm.Value = fldHash[fldName].ToString();
                        }
                        // Bool columns have no empty-string case, so the value must convert with
                        // Convert.ToBoolean, as true or "True" do.
                        if( ds.Tables[0].Columns[i].DataType==typeof(bool))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Boolean);
                            prm.Value = Convert.ToBoolean(fldHash[fldName]);
                        }
                        if( ds.Tables[0].Columns[i].DataType==typeof(System.DateTime))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Date);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = fldHash[fldName];
                            else prm.Value = DBNull.Value ;

                        }
                       
                        //other column types (currency, byte, long...) take the value converted to the column's type
                        if (prm == null)
                        {
                            // Any other column type falls back to a Variant parameter holding the
                            // value converted to the column's own type.
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Variant);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ChangeType(fldHash[fldName], ds.Tables[0].Columns[i].DataType);
                            else prm.Value = DBNull.Value ;
                        }

                        //如果新建的参数类型不为空，则加入参数集合
                        if (prm != null)
                        {
                            //加入参数集合
                            cmd.Parameters.Add(prm);
                        }
                   
                        // OleDb placeholders are positional. Adding the parameter and its "?" in
                        // the same iteration keeps their orders equal.
                        sql = sql + "[" + fldName+"]=?,";
                   }
            
                   
               }
               // Drops the trailing comma. If no key matched a column, the trailing space of "set
               // " is cut instead and the statement fails, returning false.
               sql = sql.Substring(0, sql.Length - 1);
               // whr is appended right after the last "?", so it must begin with a space, e.g. "
               // where id=5". Every row it matches is updated.
               sql += whr;
               cmd.CommandText = sql;
               cmd.ExecuteNonQuery();
               return true ;



           }
           catch (Exception e)
           {

               errMsg = e.Message;
               return false;
           }
           finally
           {
               if (cn != null) cn.Close();
           }
         

       }
       /// <summary>
       /// Inserts one row from fldObj, a Hashtable with lowercase column keys, using the same type
       /// rules as saveUserCardData. When serialField is given, the method reads that column back
       /// from the new row into serial.
       /// </summary>
       public Boolean saveUserNewCardData(string path,string dbName,string tableName,string whr,Object fldObj,string serialField,out string serial,int userId,out string  errMsg)
       {
           // where collects one condition per inserted column, so the new row can be found again
           // afterwards.
           string where = "";

           errMsg = "";
           serial = "";
           try
           {
               string con = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
                           "Jet OLEDB:Database Locking Mode=0;Jet OLEDB:Database Password=;Data Source=" +
                            "\"" + path + "\\" + dbName + "\";" +
                             "Password=;Jet OLEDB:Engine Type=4;" +
                           "Jet OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=\";pwd=" + ReturnSecretDataCode(getServerKey(path)) + "\";Mode=Share Deny None;Jet OLEDB:New Database Password=;" +
                           "Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False";
               cn = new OleDbConnection();
               cn.ConnectionString = con;
               cn.Open();
               // Read only for the column schema. whr only limits the rows fetched.
               OleDbDataAdapter da1 = new OleDbDataAdapter("select * from " + tableName + " " + whr, cn);
               ds = new DataSet();
               da1.Fill(ds, "tb");
               cmd = new OleDbCommand();
               cmd.Connection = cn;
                    
               // sql builds the "(?,?,...)" values list and sql1 builds the "([a],[b],...)" column
               // list in the same order.
               string sql = "(";
               string sql1 = "(";
               Hashtable fldHash = (Hashtable)fldObj;
               
               
               for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
               {
                   //声明对象类型参数
                   OleDbParameter prm = null;
                   string fldName = ds.Tables[0].Columns[i].Caption.ToLower();
                   if(fldHash[fldName] !=null)
                   {
                        if( ds.Tables[0].Columns[i].DataType==typeof(int))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Integer);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ToInt32(fldHash[fldName]);
                            else prm.Value = DBNull.Value ;
                        }
                        if( ds.Tables[0].Columns[i].DataType==typeof(short))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Integer);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ToInt16(fldHash[fldName]);
                            else prm.Value = DBNull.Value ;
                        }
                        if( ds.Tables[0].Columns[i].DataType==typeof(System.Double))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Double);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ToDouble(fldHash[fldName]);
                            else prm.Value = DBNull.Value ;
                        }
                       
                        if( ds.Tables[0].Columns[i].DataType==typeof(float))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Decimal);
                           
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ToDecimal(fldHash[fldName]);
                            else prm.Value = DBNull.Value ;
                        }
                        if( ds.Tables[0].Columns[i].DataType==typeof(string))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.WChar);
                            prm.Value = fldHash[fldName].ToString();
                        }
                        if( ds.Tables[0].Columns[i].DataType==typeof(bool))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Boolean);
                            prm.Value = Convert.ToBoolean(fldHash[fldName]);
                        }
                        if( ds.Tables[0].Columns[i].DataType==typeof(System.DateTime))
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Date);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = fldHash[fldName];
                            else prm.Value = DBNull.Value ;

                        }
                       
                        //other column types (currency, byte, long...) take the value converted to the column's type
                        if (prm == null)
                        {
                            prm = new OleDbParameter(fldName, System.Data.OleDb.OleDbType.Variant);
                            if ( fldHash[fldName].ToString() !="")
                                prm.Value = Convert.ChangeType(fldHash[fldName], ds.Tables[0].Columns[i].DataType);
                            else prm.Value = DBNull.Value ;
                        }

                        //如果新建的参数类型不为空，则加入参数集合
                        if (prm != null)
                        {
                            //加入参数集合
                            cmd.Parameters.Add(prm);
                        }
                 
                        sql += "?,";
                        sql1 = sql1 + "[" + fldName + "],"; 
                        // Every condition uses exactly one "?" because the follow-up select reuses
                        // cmd with the same parameter list. Null values therefore become "? IS
                        // NULL and [col] IS NULL", which uses the null parameter while still
                        // matching the stored null.
                        if(prm.Value != DBNull.Value)
                            where = where + "["+fldName + "]=? and ";
                        else
                            where = where + "? IS NULL and [" + fldName + "] IS NULL and ";
                   }
                
               }
               sql = sql.Substring(0, sql.Length - 1);
               sql += ")";
               sql1 = sql1.Substring(0, sql1.Length - 1);
               sql1 += ")";
               // With columns a and b, this gives "insert into T ([a],[b]) values (?,?)".
               sql = "insert into " + tableName + " " + sql1 +" values " + sql;
               cmd.CommandText = sql;
               cmd.ExecuteNonQuery();
               if (serialField.Trim() != "")
               {
                   where = where.Substring(0, where.Length - 4);
                   cmd.CommandText = "select " + serialField + " from " + tableName +" where "+ where;
                   // ExecuteScalar returns the serial of the first matching row, so duplicates
                   // with identical values yield whichever row the database returns first.
                   serial = cmd.ExecuteScalar().ToString();
               }
               return true;



           }
           catch (Exception e)
           {

               errMsg = e.Message;
               return false;
           }
           finally
           {
               if (cn != null) cn.Close();
           }
         

       }
       /// <summary>
       /// Runs any statement that returns no rows. Returns true on success, or false with the
       /// exception message in errMsg.
       /// </summary>
       public Boolean ExecuteCommand(string path,string dbName,string cmdText,out string errMsg)
       {
           errMsg = "";
           try
           {
               string con = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
                           "Jet OLEDB:Database Locking Mode=0;Jet OLEDB:Database Password=;Data Source=" +
                            "\"" + path + "\\" + dbName + "\";" +
                             "Password=;Jet OLEDB:Engine Type=4;" +
                           "Jet OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=\";pwd=" + ReturnSecretDataCode(getServerKey(path)) + "\";Mode=Share Deny None;Jet OLEDB:New Database Password=;" +
                           "Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False";
               cn = new OleDbConnection();
               cn.ConnectionString = con;
               cn.Open();

               cmd = new OleDbCommand();
               cmd.Connection = cn;
               cmd.CommandText = cmdText;

               cmd.ExecuteNonQuery();
               return true;
           }
           catch (Exception e)
           {

               errMsg = e.Message;
               return false;
           }
           finally
           {
               if (cn != null) cn.Close();
           }
         

       }
       /// <summary>
       /// Moves from the current card to the next row of the cached result. It relies on
       /// getUserData and getUserCardData having been called for this user. pageId comes back as
       /// the page now shown and serial as the new card's key, which must convert to an int.
       /// </summary>
       public DataSet NextCard(string path,string dbName,string tableName ,string serialFldName ,int userId,out int pageId,out int serial,out string  errMsg)
       {

           errMsg = "";
           ds = (DataSet)userDs[userId + "_card"];
           DataSet dsAll = (DataSet)userDs[userId] ;
           int totalFound1;
           int pageCount1;
           
           // Convert.ToInt16 of a missing entry gives 0, so absent paging values act as page 0
           // with size 0.
           int pageSize = Convert.ToInt16(userDs[userId.ToString() + "_pageSize"]);
           pageCount1 = Convert.ToInt16(userDs[userId.ToString() + "_pageCount"]);
           pageId = Convert.ToInt16(userDs[userId.ToString() + "_pageId"]);
           // Scans the current page for the row whose serial matches the current card. If none
           // matches, i stops at the page end or the row count.
           int i=pageId*pageSize;
           for (; (i < pageId * pageSize + pageSize) && (i < dsAll.Tables[0].Rows.Count); i++)
           {
               if (dsAll.Tables[0].Rows[i][serialFldName].ToString() == ds.Tables[0].Rows[0][serialFldName].ToString())
               {
                   break;
               }
           }
           // If the next index is still inside this page, it moves there. For example, page 1 at
           // size 10 with the card at row 13 moves to row 14.
           if (i + 1  < pageId * pageSize + pageSize)
           {
               if (i + 1 < dsAll.Tables[0].Rows.Count)
                   serial = Convert.ToInt32(dsAll.Tables[0].Rows[i + 1][serialFldName]);
               else serial = Convert.ToInt32(dsAll.Tables[0].Rows[dsAll.Tables[0].Rows.Count - 1][serialFldName]);
               return getUserCardData(path, dbName , "select * from " + tableName +" where "+serialFldName +"=" +serial.ToString(),userId,out errMsg);
           }
           else
           {
               // At the last slot of a page with later pages, it moves to the next page. Otherwise
               // it stays on the current card.
               if (pageCount1 != pageId + 1)
               {
                   pageId = pageId + 1;
                   // refresh is false, so the cached set is reused. The call also stores the new
                   // page id that later navigation reads.
                   dsAll = getUserData(path,dbName, userDs[userId + "_sql"].ToString(), pageId, out pageCount1, out totalFound1, pageSize, userId, false, out errMsg);
                   // A failed page load ends navigation with serial -1, a null result and errMsg
                   // set.
                   if (dsAll == null) { serial = -1; return null; }
                   // The first row of the new page becomes the card.
                   serial = Convert.ToInt32(dsAll.Tables[0].Rows[0][serialFldName]);

                   return getUserCardData(path,dbName, "select * from " + tableName + " where " + serialFldName + "=" + dsAll.Tables[0].Rows[0][serialFldName], userId, out errMsg);
               }
               else
               {
                   // On the last slot of the last page, the current card is returned unchanged.
                   serial = Convert.ToInt32(ds.Tables[0].Rows[0][serialFldName]);
                   return ds;
               }
              
           }


       }
       /// <summary>
       /// Mirror of NextCard: moves to the previous row of the cached result under the same
       /// preconditions and outputs.
       /// </summary>
       public DataSet PrevCard(string path, string dbName, string tableName, string serialFldName, int userId, out int pageId, out int serial, out string errMsg)
       {

           errMsg = "";

           ds = (DataSet)userDs[userId + "_card"];
           DataSet dsAll = (DataSet)userDs[userId];
           int totalFound1;
           int pageCount1;

           int pageSize = Convert.ToInt16(userDs[userId.ToString() + "_pageSize"]);
           pageCount1 = Convert.ToInt16(userDs[userId.ToString() + "_pageCount"]);
           pageId = Convert.ToInt16(userDs[userId.ToString() + "_pageId"]);
           int i = pageId * pageSize; 
           for (; (i < pageId * pageSize + pageSize) && (i < dsAll.Tables[0].Rows.Count); i++)
           {
               if (dsAll.Tables[0].Rows[i][serialFldName].ToString() == ds.Tables[0].Rows[0][serialFldName].ToString())
               {
                   break;
               }
           }
           // If the card is not the first row of its page, it steps back one row.
           if (i > pageId * pageSize )
           {
               serial = Convert.ToInt32(dsAll.Tables[0].Rows[i- 1][serialFldName]);
               return getUserCardData(path, dbName, "select * from " + tableName + " where " + serialFldName + "=" + dsAll.Tables[0].Rows[i - 1][serialFldName], userId, out errMsg);
           }
           else
           {
               // At the first row of a page after page 0, it loads the previous page and takes its
               // last row. On page 0 it stays where it is.
               if (pageId > 0)
               {
                   pageId = pageId - 1;
                   // Reuses the cached set (refresh false) and stores the new page id.
                   dsAll = getUserData(path, dbName, userDs[userId + "_sql"].ToString(), pageId, out pageCount1, out totalFound1, pageSize, userId, false, out errMsg);
                   if (dsAll == null) { serial = -1; return null; }
                   serial = Convert.ToInt32(dsAll.Tables[0].Rows[dsAll.Tables[0].Rows.Count-1][serialFldName]);

                   return getUserCardData(path, dbName, "select * from " + tableName + " where " + serialFldName + "=" + dsAll.Tables[0].Rows[dsAll.Tables[0].Rows.Count - 1][serialFldName], userId, out errMsg);
               }
               else
               {
                   serial = Convert.ToInt32(ds.Tables[0].Rows[0][serialFldName]);
                   return ds;
               }
     
           }
       }

       /// <summary>
       /// Runs a query and returns the whole result without caching it or changing any userDs
       /// entry.
       /// </summary>
       public DataSet getChankData(string path,string dbName,string sql,int userId, out string errMsg)
       {
           errMsg = "";
           try
           {
               string con = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;" +
                           "Jet OLEDB:Database Locking Mode=0;Jet OLEDB:Database Password=;Data Source=" +
                            "\"" + path + "\\" + dbName + "\";" +
                             "Password=;Jet OLEDB:Engine Type=4;" +
                           "Jet OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=\";pwd=" + ReturnSecretDataCode(getServerKey(path)) + "\";Mode=Share Deny None;Jet OLEDB:New Database Password=;" +
                           "Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False";
               cn = new OleDbConnection();
               cn.ConnectionString = con;
               cn.Open();

               cmd = new OleDbCommand();
               cmd.Connection = cn;
               cmd.CommandText = sql;
               da = new OleDbDataAdapter();
               da.SelectCommand = cmd;
               ds = new DataSet();
               da.Fill(ds, "tb");


               return ds;
           }
           catch (Exception e)
           {

               errMsg = e.Message;
               return null;
           }
           finally
           {
               if (cn != null) cn.Close();
           }
          
       }

      
       /// <summary>
       /// 将图片缩放到800*600像素
       /// </summary>
       /// <param name="picName"></param>
       private void picResize(string picName)
       {
            
           // Image.FromFile keeps the file open until the image is disposed, which is why the
           // original is disposed before the smaller copy is saved over the same path.
           System.Drawing.Image myImage = System.Drawing.Image.FromFile(picName);
           if (myImage.Width > 800 || myImage.Height > 600)
           {
                  System.Drawing.Image img=ResizeRecorsive(myImage);
                  myImage.Dispose();
                  myImage = null ;
                  // The file is rewritten as JPEG whatever its original format.
                  img.Save(picName, System.Drawing.Imaging.ImageFormat.Jpeg);
                  img.Dispose();
                  img=null ;
           }
           else
           {
                   myImage.Dispose();
                   myImage = null; 
           }
       }
       //递归
       private System.Drawing.Image ResizeRecorsive(System.Drawing.Image img)
       {
            System.Drawing.Image myImage;
            if (img.Width <= 800 && img.Height <= 600)
            {
                    // The base case returns the same object it was given. The caller compares
                    // references to decide what it may dispose.
                    return img;  
            }
            else
            {
                  if (img.Width > 800)
                  { 
                       // Width is fixed at 800 and height scaled by the same ratio, truncated to
                       // an int. The cast to Bitmap needs a raster image.
                       myImage =ResizeBitmap((System.Drawing.Bitmap)img, 800, (int)(800.0 / img.Width * img.Height));
                       System.Drawing.Image resized = ResizeRecorsive(myImage);
                       // An intermediate bitmap is disposed only when recursion produced a further
                       // image. The image passed in is left to the caller.
                       if (resized != myImage) myImage.Dispose();
                       return resized;
                  }
                  else
                  {
                       // Height is fixed at 600 and width scaled and truncated. For example,
                       // 700x900 becomes 466x600.
                       myImage = ResizeBitmap((System.Drawing.Bitmap)img, (int)(600.0 / img.Height * img.Width), 600);
                       System.Drawing.Image resized = ResizeRecorsive(myImage);
                       if (resized != myImage) myImage.Dispose();
                       return resized;
                  }
            }  
       }
       //缩放 
       private System.Drawing.Bitmap ResizeBitmap(System.Drawing.Bitmap b, int nWidth, int nHeight)
       {
           // Draws the whole source stretched onto a new bitmap of the target size. The caller
           // owns and must dispose the result.
           System.Drawing.Bitmap result = new System.Drawing.Bitmap(nWidth, nHeight);
           System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(result);
           g.DrawImage(b, 0, 0, nWidth, nHeight);
           g.Dispose();
           return result;
       }

     
       /// <summary>
       /// Resolves fName inside FileFolder and returns the file's bytes. With isPic set, the stored
       /// file is first shrunk in place, so the later read sees the smaller JPEG. Any error gives
       /// null and errMsg.
       /// </summary>
       public byte[] getFileFromClient(bool isPic,string  fName,int userId,out string errMsg)
      {
            errMsg = "";
            try
            {
                fName = InFileFolder(fName);
                if (isPic) picResize(fName);
                FileStream fs = new FileStream(fName, System.IO.FileMode.Open,System.IO.FileAccess.Read);

                // The buffer is sized to the file length, and the whole file is requested in a
                // single Read.
                byte[] fileData = new byte[fs.Length];

                fs.Read(fileData,0,Convert.ToInt32(fs.Length));
                fs.Close();

                return fileData;
            }
            catch (Exception e)
            {
                    errMsg = e.Message;
                    return null;             
            }
           
           
      }
      /// <summary>
      /// Writes the received bytes to a new file under FileFolder. FileMode.CreateNew makes an
      /// existing name fail, leaving the old file untouched and the IOException message in errMsg.
      /// </summary>
      public void sendFileToClient(byte[] f,string fName,int userId,out string errMsg)
      {
            errMsg = "";
            try
            {
                   FileStream fs = new FileStream(InFileFolder(fName),System.IO.FileMode.CreateNew,System.IO.FileAccess.Write);
                   fs.Write(f,0,f.Length);
                   fs.Close();
            }
            catch(Exception e)
            {
                    
                    errMsg =e.Message ;
                    
            }
      }

      
      /// <summary>
      /// The full path of a file the client names, refused unless it lies inside FileFolder.
      /// </summary>
      private static string InFileFolder(string fName)
      {
           // The folder is normalised to end in exactly one separator, so a folder "files" does
           // not also accept "files2".
           string folder = Path.GetFullPath(FileFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
           // Backslashes become '/' so client paths combine correctly. A rooted fName replaces the
           // folder in Path.Combine, and GetFullPath resolves any "..".
           string full = Path.GetFullPath(Path.Combine(folder, fName.Replace('\\', '/')));
           // With FileFolder C:\data, the name "..\x.txt" resolves to C:\x.txt, which lacks the
           // prefix and is refused. The comparison ignores case.
           if (!full.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
               throw new UnauthorizedAccessException("Access to the path '" + fName + "' is denied.");
           return full;
      }

      #region 公用方法
       /// <summary>
       /// 返回加密后的服务器端密钥
       /// </summary>
       /// <param name="code_s"></param>
       /// <returns></returns>
       static public string  ReturnSecretDataCode(string code_s)
       {
           // Derives a ten-character string from the digit key read by getServerKey. The result is
           // the pwd in every connection string here, so changing this arithmetic changes which
           // databases can be opened.
           code_s = code_s.Trim();
           // Short keys are left-padded with zeros, e.g. "123" becomes "000123". Longer keys use
           // only their first six characters.
           if (code_s.Length < 6)
           {
               string strTmp = "";
               for (int i = 1; i <= 6 - code_s.Length; i++)
               {
                   strTmp += "0";
               }
               code_s = strTmp + code_s;
           }
           // Digits are read in the order of positions 0, 2, 5, 4, 1, 3. A non-digit character
           // makes Convert.ToInt16 throw.
           int c1 = Convert.ToInt16(code_s[0].ToString());
           int c2 = Convert.ToInt16(code_s[2].ToString());
           int c3 = Convert.ToInt16(code_s[5].ToString());
           int c4 = Convert.ToInt16(code_s[4].ToString());
           int c5 = Convert.ToInt16(code_s[1].ToString());
           int c6 = Convert.ToInt16(code_s[3].ToString());

           // Each output character code is computed from the selected digits by fixed arithmetic.
           // Several codes wrap their sum back into a single digit when it exceeds 9.
           int s1 = c1 * 2 + 5 + 97;
           int s2 = (9 - c2) + 48;
           int s3 = c2 + c6 + 97;
           int s4 = c5 + 7 > 9 ? (c5 + 7 - 10 + 48) : (c5 + 7 + 48);
           int s5 = c3 * 2 + 7 + 97;
           int s6 = c1 + c2 > 9 ? (c1 + c2 - 10 + 48) : (c1 + c2 + 48);
           int s7 = c4 + c2 + c5 / 2 + 97;
           int s8 = 51;
           int s9 = Math.Abs(c3 - c6) * 2 + 97;
           int s10 = 0;
           // The tenth character depends on c4, which chooses the digit or constant used.
           switch (c4)
           {
               case 0:
                   s10 = c6 + 48;
                   break;
               case 1:
                   s10 = c2 + 48;
                   break;
               case 2:
                   s10 = c1 + 48;
                   break;
               case 3:
                   s10 = ((9 - c3) + 48);
                   break;
               case 4:
                   s10 = c5 + 48;
                   break;
               case 5:
                   s10 = c4 + 48;
                   break;
               case 6:
                   s10 = 50;
                   break;
               case 7:
                   s10 = (9 - c1) + 48;
                   break;
               case 8:
                   s10 = c1 + 48;
                   break;
               case 9:
                   s10 = 53;
                   break;
           }
           string strReturn = "";
           strReturn += (char)s1;
           strReturn += (char)s2;
           strReturn += (char)s3;
           strReturn += (char)s4;
           strReturn += (char)s5;
           strReturn += (char)s6;
           strReturn += (char)s7;
           strReturn += (char)s8;
           strReturn += (char)s9;
           strReturn += (char)s10;
           return strReturn;
       }

       /// <summary>
       /// 从指定的数据库根目录中读取key.txt取得服务端随机密钥
       /// </summary>
       /// <param name="path"></param>
       /// <returns></returns>
       static public string getServerKey(string path)
       {
           // Reads only the first line of key.txt in the given folder. An empty file makes
           // ReadLine return null, so Trim throws.
           StreamReader sr = new StreamReader(path + "\\key.txt");
           string strReturn = sr.ReadLine();
           sr.Close();
           sr = null;
           return strReturn.Trim();
       }
       #endregion



    }
}
