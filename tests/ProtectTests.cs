/*
 * Exercises the clsNortaliaProtect library on a fresh protect.mdb built from protect.sql, with
 * localhost passed as the server. Each test opens one or more clsProtect instances over the same
 * file, so what one instance writes is what the next reads back. No registration is accepted by
 * the server in these tests, so they check the local records, signatures and status values the
 * library keeps anyway.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using clsNortaliaProtect;
using Xunit;

public class ProtectTests
{
    readonly string folder = Db.Folder();
    readonly string db;

    public ProtectTests()
    {
        db = Path.Combine(folder, "protect.mdb");
        Db.Run(db, File.ReadAllText(Db.Repo("004_clsNortaliaProtect/protect.sql")));
    }

    clsProtect Open()
    {
        // Every instance gets the same arguments; only the database contents differ between calls.
        return new clsProtect(folder, "protect.mdb", "localhost", "C", "C", "123456", "4321");
    }

    [Fact]
    public void MachineIdentityComesFromThisMachine()
    {
        Assert.Equal(Dns.GetHostName(), PcDet.getPcName());
        string serial = new GetVol().GetVolumeSerial("C");
        Assert.NotEqual("0", serial);
        Assert.Equal(serial, new GetVolByMicrosoftScript().getSerial("C"));

        Process df = Process.Start(new ProcessStartInfo("df", "-B1 --output=size /") { RedirectStandardOutput = true, UseShellExecute = false });
        string[] lines = df.StandardOutput.ReadToEnd().Trim().Split('\n');
        df.WaitForExit();
        Assert.Equal(lines[1].Trim(), new GetVolByMicrosoftScript().getTotalSize("C"));
    }

    [Fact]
    public void NewDatabaseIsNotRegisteredLocally()
    {
        Assert.Equal(officeStatus.notRegisterLocaly, Open().officeRegStatus);
    }

    [Fact]
    public void OfficeRegistrationWritesTheSignedLocalCardAndIsRefusedByTheServer()
    {
        string officeName;
        clsProtect protect = Open();
        // The server refuses, yet the card is still written locally: the phone as given, the card
        // number through SyncEncryptSerial and the volume serial encrypted.
        Assert.Equal(officeStatus.notRegisterOnServer, protect.OfficeRegCard("035551234", "1234567", out officeName));
        Assert.Equal("035551234", Db.Scalar(db, "select fld2 from t1"));
        Assert.Equal(Encryption.SyncEncryptSerial("1234567"), Db.Scalar(db, "select fld1 from t1"));
        Assert.Equal(new GetVol().GetVolumeSerial("C"), Encryption.Decrypt((string)Db.Scalar(db, "select fld3 from t1")));

        Assert.True(protect.OfficeDone("12"));
        object module = Db.Scalar(db, "select fld6 from t1");
        Assert.NotNull(module);
        // Passes the value SyncEncryptSerial gives for 1234567, and must change the stored module
        // field.
        protect.officeRegModule("34", "2143657");
        Assert.NotEqual(module, Db.Scalar(db, "select fld6 from t1"));
        // A new instance reads the stored card back, so its status and phone come from the
        // database.
        clsProtect again = Open();
        Assert.Equal(officeStatus.notRegisterOnServer, again.officeRegStatus);
        Assert.Equal("035551234", again.officePhone);
    }

    [Fact]
    public void StationsAreKeptLocallyAndRefusedByTheServer()
    {
        clsProtect protect = Open();
        // The station is refused, but its row is still written with a status value.
        Assert.Equal(stationStatus.Blocked, protect.StationReg("st1"));
        Assert.Equal("חדש", Db.Scalar(db, "select fld4 from t2 where fld1='st1'"));
        Assert.Equal(stationStatus.notRegisterOnServer, protect.StationCheck());

        // A station registered while the server was out of reach waits to be sent again.
        clsProtect other = Open();
        // Reports st1 as waiting, and StationNoInternetReg(0) resends that first entry, which is
        // refused again.
        Assert.True(other.StationNoInternet());
        Assert.Equal("st1", other.StationNoInternetListDs[0].fld1);
        Assert.Equal(stationStatus.Blocked, other.StationNoInternetReg(0));
        // Empty until StationWriteDone marks the station written; afterwards the local list holds
        // it.
        Assert.Empty(other.StationGetLocalList().Rows);

        Assert.True(other.StationWriteDone("st1"));
        string vlm, sz, pcName;
        bool writeDone;
        Assert.True(other.StationSeekCurrent(out vlm, out sz, out pcName, out writeDone));
        Assert.True(writeDone);
        Assert.Equal(stationStatus.notRegisterOnServer, other.StationCheck());
        Assert.Single(other.StationGetLocalList().Rows);

        // Removal fails and the row stays, and registered stations alone never make the office
        // count as registered.
        Assert.False(other.StationRemove("st1"));
        // count(*) comes back as a long, so the expected value must be 1L for Assert.Equal to
        // match.
        Assert.Equal(1L, Db.Scalar(db, "select count(*) from t2"));
        Assert.Equal(officeStatus.notRegisterLocaly, Open().officeRegStatus);
    }

    [Fact]
    public void DataChangedBehindTheLibrarysBackIsCaught()
    {
        string officeName;
        Open().OfficeRegCard("035551234", "1234567", out officeName);
        // Changes the phone without updating its signature.
        Db.Run(db, "update t1 set fld2='035559999'");
        clsProtect protect = Open();
        Assert.Equal(officeStatus.UserTryingToPlay, protect.officeRegStatus);
        Assert.False(protect.signDataCheck());
        // Once the stored data fails its signature check, registration refuses even the original
        // card details.
        Assert.Equal(officeStatus.FailedInRegisterOnClient, protect.OfficeRegCard("035551234", "1234567", out officeName));
        Assert.True(protect.dataIsNotSignedDigital);
    }

    [Fact]
    public void EncryptionRoundTripsAndSignaturesCatchChanges()
    {
        Assert.Equal("98765432", Encryption.Decrypt(Encryption.Encrypt("98765432")));
        string sign = Encryption.DigitalSign("office 42");
        Assert.True(Encryption.DigitalSignCheck(sign, "office 42"));
        Assert.False(Encryption.DigitalSignCheck(sign, "office 43"));
        // The expected value swaps each pair of adjacent digits (12 to 21, 34 to 43, 56 to 65) and
        // keeps the odd last 7.
        Assert.Equal("2143657", Encryption.SyncEncryptSerial("1234567"));
    }
}
