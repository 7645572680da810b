/*
 * Tests the WebRemoting data service two ways: through RemoteCall, which reaches ClsRemote over a
 * Remoting TCP channel set up in this process, and by calling clsHttpRemote directly. Every test
 * gets a new folder with an office.mdb of five clients, serials 1 to 5, and points ClsRemote's
 * static settings at it. Each clsHttpRemote test passes one number, 11 to 14, to all its calls, so
 * later calls work on what earlier ones loaded.
 */
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using WebRemoting;
using Xunit;

public class WebRemotingTests
{
    readonly string folder = Db.Folder();

    // The host's part: ClsRemote served where RemoteCall looks for it.
    static WebRemotingTests()
    {
        // A static constructor runs once per process, so port 80 and the webTest name are
        // registered a single time however many test instances are created.
        ChannelServices.RegisterChannel(new TcpChannel(80), false);
        RemotingConfiguration.RegisterWellKnownServiceType(typeof(ClsRemote), "webTest", WellKnownObjectMode.Singleton);
    }

    public WebRemotingTests()
    {
        // These fields are static and shared with the singleton, so each test points them at its
        // own folder.
        ClsRemote.ForwardIp = "";
        ClsRemote.FileFolder = folder;
        Db.Run(Path.Combine(folder, "office.mdb"),
            "create table clients (serial INTEGER PRIMARY KEY, name TEXT, rooms INT, price DOUBLE, cost CURRENCY);" +
            "insert into clients(name, rooms, price) values ('a', 1, 10), ('b', 2, 20), ('c', 3, 30), ('d', 4, 40), ('e', 5, 50);");
    }

    [Fact]
    public void RemoteCallQueriesReadsAndSavesOverTcp()
    {
        RemoteCall call = new RemoteCall("127.0.0.1", folder, "office.mdb");
        int pageCount, totalFound;
        string errMsg;
        DataSet ds = call.OpenRecordset("select * from clients order by serial", 0, out pageCount, out totalFound, 10, 1, true, out errMsg);
        Assert.Equal("", errMsg);
        Assert.Equal(5, totalFound);
        // Rows are indexed from zero, so row 2 is serial 3, named c.
        Assert.Equal("c", call[2, "name"]);

        call.OpenCard("select * from clients where serial=2", 1, out errMsg);
        Assert.Equal("b", call["name"]);
        call["name"] = "bb";
        Assert.True(call.SaveCard("clients", " where serial=2", 1, out errMsg), errMsg);
        Assert.Equal("bb", Db.Scalar(Path.Combine(folder, "office.mdb"), "select name from clients where serial=2"));

        // a card opened anew saves only its own fields, and no call leaves the database open
        call.OpenCard("select * from clients where serial=3", 1, out errMsg);
        call["rooms"] = 33;
        Assert.True(call.SaveCard("clients", " where serial=3", 1, out errMsg), errMsg);
        // Name stays c, so the bb written to the earlier card did not carry into this one.
        Assert.Equal("c", Db.Scalar(Path.Combine(folder, "office.mdb"), "select name from clients where serial=3"));
        // Zero open handles shows every call closed the database it opened.
        Assert.Equal(0, Db.OpenHandles(Path.Combine(folder, "office.mdb")));
    }

    [Fact]
    public void RemoteCallReportsAMissingDatabase()
    {
        string errMsg;
        Assert.Null(new RemoteCall("127.0.0.1", folder, "missing.mdb").OpenCard("select * from clients", 1, out errMsg));
        // The failure comes back through errMsg rather than as an exception.
        Assert.NotEqual("", errMsg);
    }

    [Fact]
    public void HttpRemoteAnswersTheConnectionTest()
    {
        Assert.Equal("hi ok! ", new clsHttpRemote().getSomething("hi"));
    }

    [Fact]
    public void HttpRemotePagesThroughTheQueryAndKeepsItsCacheUntilTheSqlChanges()
    {
        clsHttpRemote rmt = new clsHttpRemote();
        int pageCount, totalFound;
        string errMsg;
        // Five rows at two a page make pages 0, 1 and 2 holding 2, 2 and 1 rows, so pageCount is 3
        // and page 2 holds only e.
        DataSet page = rmt.getUserData(folder, "office.mdb", "select * from clients order by serial", 2, out pageCount, out totalFound, 2, 11, false, out errMsg);
        Assert.Equal(3, pageCount);
        Assert.Equal(5, totalFound);
        Assert.Single(page.Tables[0].Rows);
        Assert.Equal("e", page.Tables[0].Rows[0]["name"]);

        Assert.True(rmt.ExecuteCommand(folder, "office.mdb", "insert into clients(name) values ('f')", out errMsg), errMsg);
        rmt.getUserData(folder, "office.mdb", "select * from clients order by serial", 0, out pageCount, out totalFound, 2, 11, false, out errMsg);
        // Same SQL under the same number gives the earlier count of 5, not the 6 rows now stored.
        Assert.Equal(5, totalFound);
        rmt.getUserData(folder, "office.mdb", "select * from clients order by name", 0, out pageCount, out totalFound, 2, 11, false, out errMsg);
        // A different SQL text brings a new count: 6 rows at 2 a page still make 3 pages.
        Assert.Equal(6, totalFound);
        Assert.Equal(3, pageCount);
    }

    [Fact]
    public void HttpRemoteMovesToTheNextAndPreviousCardAcrossPages()
    {
        clsHttpRemote rmt = new clsHttpRemote();
        int pageCount, totalFound, pageId, serial;
        string errMsg;
        rmt.getUserData(folder, "office.mdb", "select * from clients order by serial", 0, out pageCount, out totalFound, 2, 12, false, out errMsg);
        rmt.getUserCardData(folder, "office.mdb", "select * from clients where serial=2", 12, out errMsg);

        DataSet card = rmt.NextCard(folder, "office.mdb", "clients", "serial", 12, out pageId, out serial, out errMsg);
        // Serial 2 is the last row of page 0, so the next card, serial 3, lies on page 1.
        Assert.Equal(1, pageId);
        Assert.Equal(3, serial);
        Assert.Equal("c", card.Tables[0].Rows[0]["name"]);

        card = rmt.PrevCard(folder, "office.mdb", "clients", "serial", 12, out pageId, out serial, out errMsg);
        Assert.Equal(0, pageId);
        Assert.Equal(2, serial);

        card = rmt.PrevCard(folder, "office.mdb", "clients", "serial", 12, out pageId, out serial, out errMsg);
        Assert.Equal(1, serial);
        // Serial 1 is the first row, so PrevCard stays there instead of moving past the start.
        card = rmt.PrevCard(folder, "office.mdb", "clients", "serial", 12, out pageId, out serial, out errMsg);
        Assert.Equal(1, serial);
    }

    [Fact]
    public void HttpRemoteSavesAndAddsCards()
    {
        clsHttpRemote rmt = new clsHttpRemote();
        string errMsg, serial;
        string db = Path.Combine(folder, "office.mdb");
        Hashtable flds = new Hashtable();
        flds["name"] = "z";
        // The empty string must be stored as null, and each text value converted to its column's
        // type: 12.5 as a double, 3.25 as a decimal for CURRENCY.
        flds["rooms"] = "";
        flds["price"] = "12.5";
        flds["cost"] = "3.25";
        Assert.True(rmt.saveUserCardData(folder, "office.mdb", "clients", " where serial=1", flds, 13, out errMsg), errMsg);
        Assert.Equal("z", Db.Scalar(db, "select name from clients where serial=1"));
        Assert.Equal(3.25m, Db.Scalar(db, "select cost from clients where serial=1"));
        Assert.Equal(System.DBNull.Value, Db.Scalar(db, "select rooms from clients where serial=1"));
        Assert.Equal(12.5, Db.Scalar(db, "select price from clients where serial=1"));

        flds["name"] = "new";
        flds["rooms"] = "7";
        Assert.True(rmt.saveUserNewCardData(folder, "office.mdb", "clients", "", flds, "serial", out serial, 13, out errMsg), errMsg);
        // Five rows existed, so the new row gets serial 6, returned as text.
        Assert.Equal("6", serial);
        DataSet chunk = rmt.getChankData(folder, "office.mdb", "select * from clients where rooms=7", 13, out errMsg);
        Assert.Equal("new", chunk.Tables[0].Rows[0]["name"]);
        // cost was still 3.25 in flds, so the new row carries it too.
        Assert.Equal(3.25m, chunk.Tables[0].Rows[0]["cost"]);
    }

    [Fact]
    public void HttpRemoteMovesFilesAndShrinksPictures()
    {
        clsHttpRemote rmt = new clsHttpRemote();
        string errMsg;
        string pic = Path.Combine(folder, "pic.png");
        using (Bitmap b = new Bitmap(1600, 900)) b.Save(pic, ImageFormat.Png);
        // With true, the 1600 by 900 picture comes back halved to 800 by 450, its ratio kept.
        byte[] data = rmt.getFileFromClient(true, pic, 14, out errMsg);
        using (Image img = Image.FromStream(new MemoryStream(data)))
        {
            Assert.Equal(800, img.Width);
            Assert.Equal(450, img.Height);
        }

        string copy = Path.Combine(folder, "copy.jpg");
        rmt.sendFileToClient(data, copy, 14, out errMsg);
        Assert.Equal("", errMsg);
        Assert.Equal(data, File.ReadAllBytes(copy));
        // A single byte is refused with an error, and the earlier copy stays as it was.
        rmt.sendFileToClient(new byte[] { 1 }, copy, 14, out errMsg);
        Assert.NotEqual("", errMsg);
        Assert.Equal(data, File.ReadAllBytes(copy));

        // files move only inside the folder the host names
        string other = Db.Folder();
        // other is a second folder, not the one set in FileFolder, so both directions must fail
        // with an error and nothing may be written there.
        Assert.Null(rmt.getFileFromClient(false, Path.Combine(other, "key.txt"), 14, out errMsg));
        Assert.NotEqual("", errMsg);
        rmt.sendFileToClient(data, Path.Combine(other, "copy.jpg"), 14, out errMsg);
        Assert.NotEqual("", errMsg);
        Assert.False(File.Exists(Path.Combine(other, "copy.jpg")));
    }
}
