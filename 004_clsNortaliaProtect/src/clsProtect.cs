/*
 * Ties an office installation and its workstations to the drives they run on. Registration rows
 * are kept in a local Jet database and confirmed through a web service. The constructor opens the
 * database, checks a digital signature over tables t1 and t2, reads the office row from t1,
 * refreshes its drive readings and asks the server for the office status. Station methods read and
 * write t2, matching rows to the current machine by decrypted drive serial, decrypted drive size
 * and PC name. Most local writes first pass signDataCheck and then call signData, so the stored
 * signature must stay current or later writes are refused.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Security;
using System.Security.Cryptography;
using System.Web.Services;
using System.Data;
using Microsoft.Win32;
using System.Data.OleDb;
using clsNortaliaProtect.evvavexWeb;
using System.Windows.Forms;

namespace clsNortaliaProtect 
{
  /// <summary>
  /// Main controller for Nortalia Protect function
  /// </summary>
  public class clsProtect
  {
    #region Private members

    //web service
    private Service1 webSrv = new Service1();

    //local datasets
    private clientSideDb dsSrv = new clientSideDb();
    private evvavexWeb.DataSet1 dsWeb;
    
    //datatable connection
    private OleDbConnection cnSrv;
    //datatable adapter
    private OleDbDataAdapter daSrv;

    //datatable select command
    private OleDbCommand cmdSelectSrv;
    private OleDbCommand cmdInsertSrv;
    private OleDbCommand cmdUpdateSrv;

    private OleDbCommand cmdSelectStation;
    private OleDbCommand cmdInsertStation;
    private OleDbCommand cmdUpdateStation;
    private OleDbCommand cmdDeleteStation;

    //variables inside
    private officeStatus office_RegStatus;
    private stationStatus station_RegStatus;
    /// <summary>
    /// Supplies drive serial and total size as strings; every hardware match in this class compares
    /// those strings with decrypted stored values.
    /// </summary>
    private GetVolByMicrosoftScript DriveSerial = new GetVolByMicrosoftScript();

    //variables outside
    private string i_p;
    private string office_name;
    private string station_Drive;
    private string server_Drive;
    private string station_Key;
    private string server_Key;
    /// <summary>
    /// Password for the Jet database, derived from serverKey in the constructor and embedded in the
    /// connection string.
    /// </summary>
    private string dataPwd;
    #endregion

    #region Public members

    /// <summary>
    /// Status of office register on local
    /// </summary>
    public officeStatus officeRegStatus
    {
      get { return office_RegStatus; }
      set { office_RegStatus = value; }
    }

     /// <summary>
    /// Status of station register on local
    /// </summary>
    public stationStatus stationRegStatus
    {
      get { return station_RegStatus; }
      set { station_RegStatus = value; }
    }

    /// <summary>
    /// Office identity sent with every web-service call: set from t1.fld1 through SyncEncryptSerial
    /// in the constructor, or to the office value passed to OfficeRegCard after a successful server
    /// registration.
    /// </summary>
    public string officeSerialEncrypt;

    public string officePhone;

    /// <summary>
    /// Set by StationSeekCurrent to fld1 of the t2 row matching this machine, or "" when none
    /// matches; StationCheck and StationNoInternet read it, so StationSeekCurrent must run first.
    /// </summary>
    public string stationNameLocal;

    /// <summary>
    /// Filled only by tryToFixStationList with the station list the server returns.
    /// </summary>
    public DataSet1 ActiveStationsDs;

    /// <summary>
    /// Filled by StationNoInternet; StationNoInternetReg indexes into it by row number and removes
    /// rows it has registered, so later indexes shift down by one.
    /// </summary>
    public clientSideDb.t2DataTable StationNoInternetListDs;
    #endregion

    /// <summary>
    /// Set to true whenever a writer finds the signature check failing; nothing in this class sets
    /// it back to false.
    /// </summary>
    public bool dataIsNotSignedDigital = false;


    #region Constructor

    //constructor
    public clsProtect(string serverPath, string serverDbName, string ip, string stationDrive, string serverDrive, string serverKey, string stationKey)           
    {     
      // Stores the drive letters and keys for later calls, opens the database, then resolves
      // office_RegStatus from the local row and the server reply.
      i_p = ip;
      station_Drive = stationDrive ;
      server_Drive = serverDrive;
      station_Key = stationKey;
      server_Key = serverKey;

      // The password has to be derived before the connection string is built, because it is
      // written into Extended Properties.
      dataPwd = Encryption.ReturnSecretDataCode(serverKey);

      //Initialize connection
      cnSrv = new OleDbConnection();
      // (char)34 is a double quote, so for example serverPath "C:\data" and serverDbName "x.mdb"
      // give Data Source="C:\data\x.mdb".
      cnSrv.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=0;" +
                               "Jet OLEDB:Database Password=;Data Source=" + (char)34 + serverPath + @"\" + serverDbName + (char)34 +
                               ";Password=;Jet OLEDB:Engine Type=4;" + "Jet OLEDB:Global Bulk Transactions=1;Provider=" + (char)34 +
                               @"Microsoft.Jet.OLEDB.4.0" + (char)34 + ";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=" +
                               (char)34 +";pwd=" + dataPwd + (char)34 +";" + "Mode=Share Deny None;Jet OLEDB:New Database Password=;Jet OLEDB:Create System Database=False;" +
                               "Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;" +
                               "Jet OLEDB:Encrypt Database=False";
      
      try
      {
        cnSrv.Open();
      }
      catch (OleDbException e) 
      {
        System.Windows.Forms.MessageBox.Show(e.Message);
        Application.Exit();
      }
      catch (Exception ee) 
      {
        System.Windows.Forms.MessageBox.Show(ee.Message);
        Application.Exit();
      }

      //check if someone is trying to play with the database
      if (!signDataCheck())
      {
        // A signature mismatch ends construction here, so officeSerialEncrypt, officePhone and the
        // shared adapter daSrv stay unset.
        officeRegStatus = officeStatus.UserTryingToPlay;
        return;
      }

      //check if registered locally
      if (OfficeGetLocalCard())
      {
        //if registered locally
        if (dsSrv.t1.Rows.Count != 0)
        {
          
          // Only the first t1 row is used; its stored serial is passed through SyncEncryptSerial
          // before it is sent to the server.
          officeSerialEncrypt = Encryption.SyncEncryptSerial(dsSrv.t1.Rows[0]["fld1"].ToString());
          officePhone = dsSrv.t1.Rows[0]["fld2"].ToString();

          //if local record not match serial and size of server drive set new readings
          if (!OfficeCheckMatchLocal())
            OfficeRegCardLocal(officePhone, officeSerialEncrypt);

          //set web service url
          webSrv.Url = "http://" + i_p + "/Service1.asmx";

          //check up monthly fee and local registration in the server by serial number
          try
          {
            // The server compares phone, serial, current server drive serial and size, and key; a
            // code outside 1 to 5 leaves office_RegStatus unchanged.
            switch  (webSrv.OfficeCheckMatch(officePhone, officeSerialEncrypt, DriveSerial.getSerial(server_Drive),
                                                DriveSerial.getTotalSize(server_Drive), server_Key))
            {
                case 1: //all check up done
                {
                    office_RegStatus = officeStatus.Registred;
                    // On success the module value from the server is stored in t1.fld6, encrypted
                    // together with the raw stored fld1.
                    officeRegModule(webSrv.OfficeM(officePhone, officeSerialEncrypt).ToString(), dsSrv.t1.Rows[0]["fld1"].ToString());
                    break;
                }
                case 2: //user not registered
                  office_RegStatus = officeStatus.notRegisterOnServer;
                break;
                case 3: //user registered but not match 
                  office_RegStatus = officeStatus.RegistredButNotMatch;
                break;
                case 4: //monthly fee not payed
                  office_RegStatus = officeStatus.RegistredButBlocked;
                break;
                case 5: //office waiting for confirmation 
                  office_RegStatus = officeStatus.WaitingForConfirmation;
                break;
            }
          }
          catch
          {
            // Any exception here is reported as NoInternetConnection, including one thrown by
            // officeRegModule; StationCheck and StationReg then skip the server.
            office_RegStatus = officeStatus.NoInternetConnection;
          }
          
        }
        else
        {
          office_RegStatus = officeStatus.notRegisterLocaly;
        }
      }
      else
      {
        office_RegStatus = officeStatus.notRegisterLocaly;
      }
    }
    #endregion
    #region Check To Limits
    /// <summary>
    /// Returns true only when both decrypted fld3 and decrypted fld4 equal the current serial and
    /// size of the server drive; expects at least one row in dsSrv.t1.
    /// </summary>
    private bool OfficeCheckMatchLocal()
    {
      if (Encryption.Decrypt(dsSrv.t1.Rows[0]["fld3"].ToString()) == DriveSerial.getSerial(server_Drive) &&
          Encryption.Decrypt(dsSrv.t1.Rows[0]["fld4"].ToString()) == DriveSerial.getTotalSize(server_Drive))
        return true;
      else
        return false;
    }

    /// <summary>
    /// Rebuilds the check string OfficeDone stores in fld5 from the stored (encrypted) text, for
    /// example fld1 "AB…", fld3 "CD…", fld4 "E…" give "ABCDE", and compares it with decrypted fld5;
    /// a null fld5 counts as not done.
    /// </summary>
    private bool OfficeCheckDone()
    {
      string Sz = dsSrv.t1[0].fld1.Substring(0,2) + 
                  dsSrv.t1[0].fld3.Substring(0,2) + 
                  dsSrv.t1[0].fld4.Substring(0,1);
      if (dsSrv.t1[0].fld5 != null)
      {
        if (Sz == Encryption.Decrypt(dsSrv.t1[0].fld5))
          return true;
        else
          return false;
      }
      else
        return false;
    }
    #endregion
    #region Office functions
    /// <summary>
    /// Writes the encrypted check string into fld5 and the encrypted module into fld6 for the first
    /// office row, then re-signs the tables; returns false when the signature check fails or the
    /// update throws.
    /// </summary>
    public bool OfficeDone(string Module)
    {
      bool pass = true;
      if (signDataCheck())
      {
          // Same five-character string that OfficeCheckDone later rebuilds; fld1 and fld3 need at
          // least two characters and fld4 at least one.
          string Sz = dsSrv.t1[0].fld1.Substring(0, 2) +
                      dsSrv.t1[0].fld3.Substring(0, 2) +
                      dsSrv.t1[0].fld4.Substring(0, 1);
          //prepar for local registration
          cmdUpdateSrv = new OleDbCommand();
          cmdUpdateSrv.Connection = cnSrv;
          cmdUpdateSrv.CommandText = "update t1 set fld5 =?,fld6=? where serial = ?";
          cmdUpdateSrv.Parameters.AddWithValue("fld5", Encryption.Encrypt(Sz));
          cmdUpdateSrv.Parameters.AddWithValue("fld6", Encryption.EncryptOfficeModule(Module, dsSrv.t1[0].fld1));
          cmdUpdateSrv.Parameters.AddWithValue("serial", dsSrv.t1[0].serial);
          //register in database
          try
          {
              cmdUpdateSrv.ExecuteNonQuery();
              signData();
          }
          catch
          {
              pass = false;
          }
      }
      else
      {
        dataIsNotSignedDigital = true;
        pass = false;
      }
      return pass;
    }
    /// <summary>
    /// Fills dsSrv.t1 from table t1 and creates daSrv, which the station methods reuse by swapping
    /// its SelectCommand, so this has to run before any of them; a failed read shows the message
    /// and returns false.
    /// </summary>
    private bool OfficeGetLocalCard()
    {
        bool pass = true;
        //pull office details
        daSrv = new OleDbDataAdapter();
        cmdSelectSrv = new OleDbCommand();
        cmdSelectSrv.Connection = cnSrv;
        cmdSelectSrv.CommandType = CommandType.Text;
        cmdSelectSrv.CommandText = "select * from t1";
        daSrv.SelectCommand = cmdSelectSrv;
        try 
        {   
            daSrv.Fill(dsSrv.t1);        
        }
        catch (Exception e)
        {System.Windows.Forms.MessageBox.Show(e.Message); pass = false;}
        return pass;
    }
    /// <summary>
    /// Writes the local office row first and contacts the server only if that succeeds; the server
    /// returns the office name through officeName.
    /// </summary>
    public officeStatus OfficeRegCard(string tel, string office,out string officeName)
    {
        officeStatus Status = officeStatus.notRegisterLocaly;
        if (!OfficeRegCardLocal(tel, office))
        {
            officeName = "";
            Status = officeStatus.FailedInRegisterOnClient;
        }
        else
        {
            //set web service url
            webSrv.Url = "http://" + i_p + "/Service1.asmx";
            try
            {
                switch (webSrv.OfficeReg(tel.Trim(), office.Trim(), DriveSerial.getSerial(server_Drive),
                                            DriveSerial.getTotalSize(server_Drive), server_Key, out officeName))
                {
                    case 0: //telephone not defined or serial number fail
                        Status = officeStatus.notRegisterOnServer;
                    break;
                    case 1: //all register has done
                        // OfficeDone stores the check string and module that mark the office as
                        // fully registered.
                        OfficeDone(webSrv.OfficeM(tel,office).ToString());
                        officeSerialEncrypt = office;
                        Status = officeStatus.SuccessRegisterOnServer;
                    break;
                    case 2: //user already registered
                        Status = officeStatus.AlreadyRegisterOnServer;
                    break;
                    case 3: //some error while tried to register office in server
                        Status = officeStatus.FailedInRegisterOnServer;
                    break;
                    case 4: //office did't payed monthly fee, hence not registered
                        Status = officeStatus.NotPayed;
                    break;
                   case 5: //office blocked by server
                        Status = officeStatus.RegistredButBlocked;
                    break;
                    case 6: //wait for confirmation
                        Status = officeStatus.WaitingForConfirmation;
                    break;
                }
            }
            catch
            {
                officeName = "";
                Status = officeStatus.NoInternetConnection;
            }
        }
        // Saved to office_RegStatus as well, so later station calls see NoInternetConnection or
        // the new registration state.
        office_RegStatus = Status;
        return Status;
    }
    /// <summary>
    /// Called with the server's module value and the raw stored fld1; the update has no where
    /// clause, so it sets fld6 on every t1 row.
    /// </summary>
    public void officeRegModule(string m, string s)
    {
      cmdUpdateSrv = new OleDbCommand();
      cmdUpdateSrv.Connection = cnSrv;
      cmdUpdateSrv.CommandText = "update t1 set fld6=?";
      // fld6 is outside the t1 columns that signData hashes, so this write needs no re-signing,
      // and an exception propagates to the caller.
      cmdUpdateSrv.Parameters.AddWithValue("fld6", Encryption.EncryptOfficeModule(m, s));
      cmdUpdateSrv.ExecuteNonQuery();
    }
    /// <summary>
    /// Inserts the office row when t1 is empty, otherwise overwrites the first row by its serial
    /// key; both paths store the encrypted office serial, phone and encrypted server drive serial
    /// and size.
    /// </summary>
    public bool OfficeRegCardLocal(string tel, string office)
    {
        bool pass = true;
        if (signDataCheck())
        {
            //Check if office serial register in localy
            if (dsSrv.t1.Rows.Count == 0)
            {

                //prepar for local registration
                cmdInsertSrv = new OleDbCommand();
                cmdInsertSrv.Connection = cnSrv;
                // The registration date is written as a Jet #date# literal from the current
                // culture's short date format.
                cmdInsertSrv.CommandText = "insert into t1(fld1,fld2,regDate,fld3,fld4) values(?,?,#" + DateTime.Now.ToShortDateString() + "#,?,?)";
                cmdInsertSrv.Parameters.AddWithValue("fld1", Encryption.SyncEncryptSerial(office));
                cmdInsertSrv.Parameters.AddWithValue("fld2", (object)tel ?? "");
                cmdInsertSrv.Parameters.AddWithValue("fld3", Encryption.Encrypt(DriveSerial.getSerial(server_Drive)));
                cmdInsertSrv.Parameters.AddWithValue("fld4", Encryption.Encrypt(DriveSerial.getTotalSize(server_Drive)));
                //register in database
                try
                {
                    cmdInsertSrv.ExecuteNonQuery();
                    signData();
                }
                catch
                {
                    pass = false;
                }


            }
            else
            {

                //prepar for local registration
                cmdUpdateSrv = new OleDbCommand();
                cmdUpdateSrv.Connection = cnSrv;
                cmdUpdateSrv.CommandText = "update t1 set fld1 =?,fld2=?,regDate=#" + DateTime.Now.ToShortDateString() + "#,fld3=?,fld4=? where serial = ?";
                cmdUpdateSrv.Parameters.AddWithValue("fld1", Encryption.SyncEncryptSerial(office));
                cmdUpdateSrv.Parameters.AddWithValue("fld2", (object)tel ?? "");
                cmdUpdateSrv.Parameters.AddWithValue("fld3", Encryption.Encrypt(DriveSerial.getSerial(server_Drive)));
                cmdUpdateSrv.Parameters.AddWithValue("fld4", Encryption.Encrypt(DriveSerial.getTotalSize(server_Drive)));
                cmdUpdateSrv.Parameters.AddWithValue("serial", dsSrv.t1[0]["serial"]);
                //register in database
                try{
                    cmdUpdateSrv.ExecuteNonQuery();
                    signData();
                }
                catch{
                    pass = false;
                }
            }
        }
        else
        {
          dataIsNotSignedDigital = true;
          pass = false;
        }
        //if all done refill the office datatable
        if (pass) pass = OfficeGetLocalCard();

        return pass;
    }
    #endregion

    #region Station Functions
    /// <summary>
    /// Checks the local t2 match first and asks the server only when the office status is not
    /// NoInternetConnection; a server code outside 1 to 3 leaves notRegisterLocaly.
    /// </summary>
    public stationStatus StationCheck()
    {
        stationStatus pass = stationStatus.notRegisterLocaly;
        string sVlm, sSz, sPcName;
        bool sWriteDone;
        //check if machine already registered in local
        if (StationSeekCurrent(out sVlm, out sSz, out sPcName, out sWriteDone))
        {
            if (office_RegStatus != officeStatus.NoInternetConnection) //if server are avilable then get response
            {
                // This call has no try block, so a web-service failure propagates to the caller.
                switch (webSrv.StationSeek(officeSerialEncrypt, stationNameLocal, DriveSerial.getSerial(station_Drive),
                                              DriveSerial.getTotalSize(station_Drive), PcDet.getPcName()))
                {
                    case 1:
                        // A station the server knows is reported Registred only when its local
                        // fld4 holds the check string written by StationWriteDone.
                        if (sWriteDone) pass = stationStatus.Registred;//station registered
                        else pass = stationStatus.StationNotWriteDone;
                    break;
                    case 2:
                        pass = stationStatus.notRegisterOnServer;//station not registered
                    break;
                    case 3:
                        pass = stationStatus.Blocked; //station blocked
                    break;
                }
            }
            else //else response from local
            {
                if (sWriteDone) pass = stationStatus.NoInternetConnection;
                else pass = stationStatus.StationNotWriteDone;
            }
        }
        else
        {
            pass = stationStatus.notRegisterLocaly;
        }
        return pass;
    }
    /// <summary>
    /// Check in local db if station alerady registered
    /// </summary>
    /// <returns></returns>
    public bool StationSeekCurrent(out string stationVlm, out string stationSz, out string pcName, out bool stationWriteDone)
    {
        bool pass = false;
        stationVlm = "";
        stationSz = "";
        pcName = "";
        stationWriteDone = false;
        stationNameLocal = "";
        cmdSelectStation = new OleDbCommand();
        cmdSelectStation.Connection = cnSrv;
        cmdSelectStation.CommandText = "select * from t2";
        daSrv.SelectCommand = cmdSelectStation;
        clientSideDb s = new clientSideDb();
        daSrv.Fill(s.t2);
        for (int i = 0; i < s.t2.Rows.Count; i++)
        {
            if (Encryption.Decrypt(s.t2.Rows[i]["fld2"].ToString()) == DriveSerial.getSerial(station_Drive) &&
                Encryption.Decrypt(s.t2.Rows[i]["fld3"].ToString()) == DriveSerial.getTotalSize(station_Drive)
                && s.t2[i].fld6 == PcDet.getPcName())
            {
                pass = true;
                // The stored encrypted values are returned unchanged so StationRegLocal can use
                // them directly in its update's where clause.
                stationVlm = s.t2.Rows[i]["fld2"].ToString();
                stationSz = s.t2.Rows[i]["fld3"].ToString();
                pcName = s.t2[i].fld6;
                stationNameLocal = s.t2.Rows[i]["fld1"].ToString();
                stationWriteDone = StationCheckDone(s.t2,i);
                break;
            }  
        }
        return pass;
    }
    /// <summary>
    /// used by program for show stations registered in local for next network registration
    /// used only if the server machine is down
    /// </summary>
    /// <returns></returns>
    public clientSideDb.t2DataTable StationGetLocalList()
    {
      // Returns the stations whose fld4 no longer holds the pending marker set at local insert,
      // that is rows StationWriteDone has updated.
      cmdSelectStation = new OleDbCommand();
      cmdSelectStation.Connection = cnSrv;
      cmdSelectStation.CommandText = "select * from t2 where fld4<>'חדש'";
      daSrv.SelectCommand = cmdSelectStation;
      clientSideDb s = new clientSideDb();
      daSrv.Fill(s.t2);
      return s.t2;
    }
    /// <summary>
    /// Inserts a t2 row for this machine when none matches it, otherwise renames the matching row;
    /// returns false on a failed signature check or a failed write.
    /// </summary>
    public bool StationRegLocal(string stationName)
    {
      if (signDataCheck())
      {
        
        string Vlm, Sz, PcName;
        //check if this station already registered localy
        bool stWriteDone;
        if (!StationSeekCurrent(out Vlm, out Sz, out PcName, out stWriteDone))
        {
            //if station not registered
            cmdInsertStation = new OleDbCommand();
            cmdInsertStation.Connection = cnSrv;
            // New rows get the marker 'חדש' in fld4, which StationNoInternet uses to find stations
            // still waiting for server registration.
            cmdInsertStation.CommandText = "insert into t2(fld1,fld2,fld3,fld4,fld5,fld6) values(?,?,?,'חדש',?,?)";
            cmdInsertStation.Parameters.AddWithValue("fld1", (object)stationName ?? "");
            cmdInsertStation.Parameters.AddWithValue("fld2", Encryption.Encrypt(DriveSerial.getSerial(station_Drive)));
            cmdInsertStation.Parameters.AddWithValue("fld3", Encryption.Encrypt(DriveSerial.getTotalSize(station_Drive)));
            cmdInsertStation.Parameters.AddWithValue("fld5", (object)station_Key ?? "");
            cmdInsertStation.Parameters.AddWithValue("fld6", (object)PcDet.getPcName() ?? "");

            try
            {
                cmdInsertStation.ExecuteNonQuery();
                signData();
                return true;
            }
            catch { return false; }
        }
        else
        {
            //if station alerady registered
            cmdUpdateStation = new OleDbCommand();
            cmdUpdateStation.Connection = cnSrv;
            // Matches on the stored encrypted values from StationSeekCurrent, so only this
            // machine's row is renamed.
            cmdUpdateStation.CommandText = "update t2 set fld1=? where fld2=? and fld3=? and fld6=?";
            cmdUpdateStation.Parameters.AddWithValue("fld1", (object)stationName ?? "");
            cmdUpdateStation.Parameters.AddWithValue("fld2", (object)Vlm ?? "");
            cmdUpdateStation.Parameters.AddWithValue("fld3", (object)Sz ?? "");
            cmdUpdateStation.Parameters.AddWithValue("fld6", (object)PcName ?? "");
            try
            {
                cmdUpdateStation.ExecuteNonQuery();
                signData();
                return true;
            }
            catch { return false; }
        }
      }
      else
      {
        dataIsNotSignedDigital = true;
        return false;
      }
      
    }
    /// <summary>
    /// Deletes every t2 row with the given name and re-signs; reached only through StationRemove
    /// after the server accepts the removal.
    /// </summary>
    private bool StationRemoveLocal(string stationName)
    {
      if (signDataCheck())
      {
        cmdDeleteStation = new OleDbCommand();
        cmdDeleteStation.Connection = cnSrv;
        cmdDeleteStation.CommandText = "delete from t2 where fld1=?";
        cmdDeleteStation.Parameters.AddWithValue("fld1", (object)stationName ?? "");
        
        try
        {
            cmdDeleteStation.ExecuteNonQuery();
            signData();
        }
        catch { return false; }
        return true;
      }
      else
      {
        dataIsNotSignedDigital = true;
        return false;
      }
    }
    /// <summary>
    /// Check if can send non registered stations to server
    /// </summary>
    /// <returns></returns>
    public bool StationNoInternet()
    {
      //check if there aren't pending stations to register in the local database
      cmdSelectStation = new OleDbCommand();
      cmdSelectStation.Connection = cnSrv;
      // Pending rows are those still holding the insert marker in fld4; this machine's own row is
      // excluded by name, using stationNameLocal from StationSeekCurrent.
      cmdSelectStation.CommandText = "select * from t2 where fld4='חדש' and fld1<>?";
      cmdSelectStation.Parameters.AddWithValue("fld1", (object)stationNameLocal ?? "");
      daSrv.SelectCommand = cmdSelectStation;
      StationNoInternetListDs = new clientSideDb.t2DataTable();
      daSrv.Fill(StationNoInternetListDs);
      // Returns true when at least one other station is still waiting to be sent to the server.
      if (StationNoInternetListDs.Rows.Count != 0) return true;
      else return false;
    }
    /// <summary>
    /// Sends one pending row to the server with its drive readings decrypted, as StationReg sends
    /// raw readings, and records the result in stationRegStatus.
    /// </summary>
    public stationStatus StationNoInternetReg(int selectedRow)
    {
      stationStatus Status = stationStatus.notRegisterLocaly;
      switch (webSrv.StationReg(officeSerialEncrypt, StationNoInternetListDs[selectedRow].fld1,
                                Encryption.Decrypt(StationNoInternetListDs[selectedRow].fld2),
                                Encryption.Decrypt(StationNoInternetListDs[selectedRow].fld3),
                                StationNoInternetListDs[selectedRow].fld6 ,StationNoInternetListDs[selectedRow].fld5))
      {
         case 1:
          // Codes 1 and 2 both mark the station done locally and drop it from the in-memory list;
          // AcceptChanges removes the deleted row, so the next row takes this index.
          StationWriteDone(StationNoInternetListDs[selectedRow].fld1);
          StationNoInternetListDs.Rows[selectedRow].Delete();
          StationNoInternetListDs.AcceptChanges();
          Status = stationStatus.SuccessRegisterOnServer;
          break;
        case 2:
          StationWriteDone(StationNoInternetListDs[selectedRow].fld1);
          StationNoInternetListDs.Rows[selectedRow].Delete();
          StationNoInternetListDs.AcceptChanges();
          Status = stationStatus.AlreadyRegisterOnServer;
          break;
        case 3:
          Status = stationStatus.FailedInRegisterOnServer;
          break;
        case 4:
          Status = stationStatus.Blocked;
          break;
        case 5:
          // Code 5 asks the server to reconcile the full local list; if the server reports any
          // registered stations, the same row is retried, and this repeats for as long as code 5
          // comes back and the reconcile succeeds.
          if (!tryToFixStationList()) Status = stationStatus.StationOverFlow;
          else return StationNoInternetReg(selectedRow);
          break;
      }
      stationRegStatus = Status;
      return Status;
    }
    /// <summary>
    /// Remove station
    /// </summary>
    public bool StationRemove(string stationName)
    {
      
        cmdSelectStation = new OleDbCommand();
        cmdSelectStation.Connection = cnSrv;
        cmdSelectStation.CommandText = "select * from t2 where fld1=?";
        cmdSelectStation.Parameters.AddWithValue("fld1", (object)stationName ?? "");
        daSrv.SelectCommand = cmdSelectStation;
        clientSideDb s = new clientSideDb();
        daSrv.Fill(s.t2);
        if (s.t2.Rows.Count != 0)
        {
          if (webSrv.StationRemove(officeSerialEncrypt, stationName, Encryption.Decrypt(s.t2[0].fld2),
                                   Encryption.Decrypt(s.t2[0].fld3), s.t2[0].fld6))
            return StationRemoveLocal(stationName);
          else return false;
        }
        else return false;
      
    }

    /// <summary>
    /// Marks a station as registered on the server by writing an encrypted check string into fld4;
    /// StationCheckDone and StationSeekCurrent later verify it.
    /// </summary>
    public bool StationWriteDone(string stationName)
    {
      if (signDataCheck())
      {
        cmdSelectStation = new OleDbCommand();
        cmdSelectStation.Connection = cnSrv;
        cmdSelectStation.CommandText = "select * from t2 where fld1=?";
        cmdSelectStation.Parameters.AddWithValue("fld1", (object)stationName ?? "");
        daSrv.SelectCommand = cmdSelectStation;
        string da;
        clientSideDb t = new clientSideDb();
        daSrv.Fill(t.t2);
        if (t.t2.Rows.Count == 1)
        {
          // Built from the stored encrypted text: first two characters of fld2, two of fld3 and
          // one of fld5, for example "AB…", "CD…", "E…" give "ABCDE".
          da = t.t2[0].fld2.Substring(0, 2) +
                      t.t2[0].fld3.Substring(0, 2) +
                      t.t2[0].fld5.Substring(0, 1);
          da = Encryption.Encrypt(da);
        }
        else da = "";
        cmdUpdateStation = new OleDbCommand();
        cmdUpdateStation.Connection = cnSrv;
        cmdUpdateStation.CommandText = "update t2 set fld4=? where fld1=?";
        cmdUpdateStation.Parameters.AddWithValue("fld4", (object)da ?? "");
        cmdUpdateStation.Parameters.AddWithValue("fld1", (object)stationName ?? "");

        try
        {
          cmdUpdateStation.ExecuteNonQuery();
          signData();
          return true;
        }
        catch
        {
          return false;
        }
      }
      else
      {
        dataIsNotSignedDigital = true;
        return false;
      }
    }

    /// <summary>
    /// Returns true only when fld4 is neither the pending marker nor empty and decrypts to the same
    /// five-character string StationWriteDone built from fld2, fld3 and fld5.
    /// </summary>
    private bool StationCheckDone(clientSideDb.t2DataTable t2, int idx)
    {
      string Sz = t2[idx].fld2.Substring(0, 2) +
                  t2[idx].fld3.Substring(0, 2) +
                  t2[idx].fld5.Substring(0, 1);
      if (t2[idx].fld4 != "חדש" && t2[idx].fld4 != "")
      {
        if (Sz == Encryption.Decrypt(t2[idx].fld4))
          return true;
        else
          return false;
      }
      else
        return false;
    }

    /// <summary>
    /// Register station in local file and also in server database
    /// </summary>
    /// <param name="stationName"></param>
    /// <returns></returns>
    public stationStatus StationReg(string stationName)
    {
      // The else clauses bind to the nearest if: the first goes with the internet check, the
      // second with StationRegLocal failing, and the last with StationExist finding the name on
      // another machine.
      stationStatus Status = stationStatus.notRegisterLocaly;
        // A name already used by a different machine is refused as a local duplicate before
        // anything is written.
        if (!StationExist(stationName))
            if (StationRegLocal(stationName))//register in local file
            if (office_RegStatus != officeStatus.NoInternetConnection)
            {
                switch (webSrv.StationReg(officeSerialEncrypt, stationName, DriveSerial.getSerial(station_Drive),
                                                    DriveSerial.getTotalSize(station_Drive), PcDet.getPcName(), station_Key))
                {
                    case 1:
                        Status = stationStatus.SuccessRegisterOnServer;
                    break;
                    case 2:
                        Status = stationStatus.AlreadyRegisterOnServer;
                    break;
                    case 3:
                        Status = stationStatus.FailedInRegisterOnServer;
                    break;
                    case 4:
                        Status = stationStatus.Blocked;
                    break;
                    case 5:
                        // On code 5 the reconciled list is sent and, if it reports stations,
                        // registration is retried; on the retry StationExist finds this machine's
                        // own row and returns false, so StationRegLocal updates it instead of
                        // inserting.
                        if (!tryToFixStationList()) Status = stationStatus.StationOverFlow;
                        else Status = StationReg(stationName);
                    break;
                }
            }
            else Status = stationStatus.NoInternetConnection;
      else Status = stationStatus.FailedInRegisterOnClient;
      else Status = stationStatus.DuplicateLocaly;
      //return to caller status
      stationRegStatus = Status;
      return Status;
    }
    /// <summary>
    /// Returns true only when the first row with this name belongs to another machine, by decrypted
    /// drive serial and size or PC name; the same machine, or no row, gives false.
    /// </summary>
    private bool StationExist(string stName)
    {
      cmdSelectStation = new OleDbCommand();
      cmdSelectStation.Connection = cnSrv;
      cmdSelectStation.CommandText = "select * from t2 where fld1=?";
      cmdSelectStation.Parameters.AddWithValue("fld1", (object)stName ?? "");
      daSrv.SelectCommand = cmdSelectStation;
      clientSideDb s = new clientSideDb();
      daSrv.Fill(s.t2);
      if (s.t2.Rows.Count != 0)
      {
        //Check if Volume and serial are match
        if (Encryption.Decrypt(s.t2.Rows[0]["fld2"].ToString()) == DriveSerial.getSerial(station_Drive) &&
            Encryption.Decrypt(s.t2.Rows[0]["fld3"].ToString()) == DriveSerial.getTotalSize(station_Drive) && 
            s.t2[0].fld6 == PcDet.getPcName())//if drive are equal
          return false;
        else
          return true;
      }
      else return false;
    }

    /// <summary>
    /// Sends every local station to the server with fld2 and fld3 decrypted in the in-memory copy
    /// only, stores the server's list in ActiveStationsDs and returns true when the server reports
    /// at least one registered station.
    /// </summary>
    private bool tryToFixStationList()
    {
      int stationsRegistred = 0;
      //get local list in a datastet
      cmdSelectStation = new OleDbCommand();
      cmdSelectStation.Connection = cnSrv;
      cmdSelectStation.CommandText = "select * from t2";
      daSrv.SelectCommand = cmdSelectStation;
      DataSet1 t = new DataSet1();
      daSrv.Fill(t.clientStation);
      if (t.clientStation.Rows.Count != 0)
      {
        for (int i = 0; i < t.clientStation.Rows.Count; i++)
        {
          t.clientStation[i].fld2 = Encryption.Decrypt(t.clientStation[i].fld2);
          t.clientStation[i].fld3 = Encryption.Decrypt(t.clientStation[i].fld3);
        }
        ActiveStationsDs = webSrv.StationWebXrossClient(officeSerialEncrypt,t, out stationsRegistred);
      }
      // With an empty t2 the server is never called and the count stays 0, so the result is false.
      if (stationsRegistred == 0) return false;
      else return true;
    }
    #endregion 

    #region Tamper Proof
    /// <summary>
    /// Big Database signature
    /// </summary>
    public void signData()
    {
      // Builds one string from every t2 row (fld6 down to fld1), then every t1 row (serial, then
      // fld1 to fld5), signs it and stores the signature in t3.
      OleDbCommand cmd = new OleDbCommand();
      OleDbDataAdapter da = new OleDbDataAdapter();
      OleDbCommand cmdUpdate = new OleDbCommand();
      string hashText = "";
      
      cmdUpdate.Connection = cnSrv;
      cmd.Connection = cnSrv;

      //pull station
      cmd.CommandText = "select * from t2";
      da.SelectCommand = cmd;
      clientSideDb s = new clientSideDb();
      da.Fill(s.t2);

      //pull station caller
      cmd.CommandText = "select * from t1";
      da.Fill(s.t1);

      //pull station caller
      cmd.CommandText = "select * from t3";
      da.Fill(s.t3);

      //join all data in one string
      for (int i = 0; i < s.t2.Rows.Count; i++)
      {
        for (int ii = 6; ii > 0; ii--)
        {
          // The catch skips a column that is missing or cannot be read, so it adds nothing to the
          // string.
          try { hashText = hashText + HebToEng(s.t2.Rows[i]["fld"+ii].ToString()); }
          catch { hashText = hashText + ""; }
        }
      }
      // t1.fld6 and all of t3 are left out of the string, so writing them does not change the
      // signature.
      for (int i = 0; i < s.t1.Rows.Count; i++)
      {
        try { hashText = hashText + HebToEng(s.t1[i].serial.ToString()); }
        catch { hashText = hashText + ""; }
        for (int ii = 1; ii <= 5; ii++)
        {
          try { hashText = hashText + HebToEng(s.t1.Rows[i]["fld" + ii].ToString()); }
          catch { hashText = hashText + ""; }
        }
      }

      //update local check
      if (s.t3.Rows.Count != 0)
        cmdUpdate.CommandText = "update t3 set fld1=?";
      else
        cmdUpdate.CommandText = "insert into t3(fld1) values (?)"; 

      cmdUpdate.Parameters.Add(new OleDbParameter("fld1", OleDbType.VarChar)); 
      string dHash = Encryption.DigitalSign(hashText);
      cmdUpdate.Parameters["fld1"].Value = dHash;
      cmdUpdate.ExecuteNonQuery();
    }

    /// <summary>
    /// Check for data breach
    /// </summary>
    /// <returns></returns>
    public bool signDataCheck()
    {
      OleDbCommand cmd = new OleDbCommand();
      OleDbDataAdapter da = new OleDbDataAdapter();

      string hashText = "";
      
      cmd.Connection = cnSrv;

      //pull station
      cmd.CommandText = "select * from t2";
      da.SelectCommand = cmd;
      clientSideDb s = new clientSideDb();
      da.Fill(s.t2);

      //pull station caller
      cmd.CommandText = "select * from t1";
      da.Fill(s.t1);

      //pull station caller
      cmd.CommandText = "select * from t3";
      da.Fill(s.t3);

      //join all data in one string
      for (int i = 0; i < s.t2.Rows.Count; i++)
      {
        for (int ii = 6; ii > 0; ii--)
        {
          try { hashText = hashText + HebToEng(s.t2.Rows[i]["fld" + ii].ToString()); }
          catch { hashText = hashText + ""; }
        }
      }
      for (int i = 0; i < s.t1.Rows.Count; i++)
      {
        try { hashText = hashText + HebToEng(s.t1[i].serial.ToString()); }
        catch { hashText = hashText + ""; }
        for (int ii = 1; ii <= 5; ii++)
        {
          try { hashText = hashText + HebToEng(s.t1.Rows[i]["fld" + ii].ToString()); }
          catch { hashText = hashText + ""; }
        }
      }

      //if not empty
      if (hashText != "")
      {
        if (s.t3.Rows.Count != 0)
        {
          return Encryption.DigitalSignCheck(s.t3[0].fld1, hashText);
        }
        else if (hashText == "")
          return true;
        else return false;
      }
      else
        if (s.t3.Rows.Count != 0)
          return false;
        else return true;
      
    }
    /// <summary>
    /// Transfer HEbrew chars to english ones
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private string HebToEng(string str)
    {
      string ss = "";
      for (int i = 0; i < str.Length; i++)
      {
        if (str[i] >= 1488 && str[i] <= 1514)
        {
          ss = ss + (char)(str[i] - 1488 + (int)'a');
        }
        else ss = ss + str[i];
      }
      return ss;
    }
    #endregion
  }
}
