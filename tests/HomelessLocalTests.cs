/*
 * Runs the built homelessLocal program against hand-written job files and checks what it leaves on
 * disk. Each test writes homelessProxey.xml through Run, lets the program take the job addressed
 * to this machine's address, then reads the ad store homely.xml and the job file back as DataSets.
 * Later jobs in a test act on the ad an earlier add created, which is why updates and removes pass
 * publishId 1.
 */
using System.Data;
using System.Diagnostics;
using System.IO;
using Xunit;

// Runs homelessLocal.exe as a user does: it takes the one job the proxy hands out, does it and exits.
public class HomelessLocalTests
{
    readonly string folder = Db.Folder();
    /// <summary>
    /// Job stamps this into every job's clientIp; the last test shows a job carrying another value
    /// is left alone.
    /// </summary>
    readonly string ip = new homelessLocal.proxey.homelessProxey().getIp();

    public HomelessLocalTests()
    {
        File.Copy(Db.Repo("002_homelessLocal/bin/Debug/net48/homelessLocal.exe"), Path.Combine(folder, "homelessLocal.exe"));
    }

    void Run(string jobs)
    {
        // Passing null keeps whatever job file the previous run left.
        if (jobs != null) File.WriteAllText(Path.Combine(folder, "homelessProxey.xml"), "<jobs>" + jobs + "</jobs>");
        ProcessStartInfo start = new ProcessStartInfo("mono", "homelessLocal.exe") { WorkingDirectory = folder, UseShellExecute = false };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process program = Process.Start(start))
            Assert.True(program.WaitForExit(60000));
    }

    DataTable Read(string file)
    {
        DataSet ds = new DataSet();
        ds.ReadXml(Path.Combine(folder, file));
        // ReadXml infers the schema from the file, so a file with no rows yields no table and this
        // returns null.
        return ds.Tables.Count > 0 ? ds.Tables[0] : null;
    }

    string Job(string pirsumId, string name, string fields)
    {
        // fields is pasted in as it stands, so callers pass ready-made XML elements.
        return "<job><clientIp>" + ip + "</clientIp><pirsumId>" + pirsumId + "</pirsumId><jobName>" + name + "</jobName>" + fields + "</job>";
    }

    [Fact]
    public void AddPublishesTheAdAndReportsItsId()
    {
        Run(Job("501", "add", "<email>a@example.com</email><city>Haifa</city><details>3 rooms</details>"));
        DataRow ad = Read("homely.xml").Rows[0];
        Assert.Equal("Haifa", ad["city"]);
        Assert.Equal("3 rooms", ad["details"]);
        // The stored element comes back as Email, though the job sends it as email.
        Assert.Equal("a@example.com", ad["Email"]);
        // The job's result written back to homelessProxey.xml must be the new ad's id.
        Assert.Equal(ad["id"], Read("homelessProxey.xml").Rows[0]["result"]);
    }

    [Fact]
    public void UpdateCopiesTheDownloadedImagesToTheSiteAndDeletesTheDownloads()
    {
        Run(Job("501", "add", "<city>Haifa</city>"));
        File.WriteAllText(Path.Combine(folder, "one.png"), "first image");
        File.WriteAllText(Path.Combine(folder, "two.png"), "second image");
        Run(Job("502", "update", "<publishId>1</publishId><city>Akko</city><image1>file://" + folder + "/one.png</image1><image2>file://" + folder + "/two.png</image2>"));

        DataRow ad = Read("homely.xml").Rows[0];
        Assert.Equal("Akko", ad["city"]);
        Assert.Equal("first image", File.ReadAllText((string)ad["image1"]));
        Assert.Equal("second image", File.ReadAllText((string)ad["image2"]));
        // No .jpg file may remain in the folder after the update; this is how the deletion of the
        // downloads is checked.
        Assert.Empty(Directory.GetFiles(folder, "*.jpg"));
        Assert.Equal("1", Read("homelessProxey.xml").Select("pirsumId='502'")[0]["result"]);
    }

    [Fact]
    public void UpdateThatFailsReportsItsErrorAndLeavesTheAd()
    {
        Run(Job("501", "add", "<city>Haifa</city>"));
        Run(Job("502", "update", "<publishId>1</publishId><city>Akko</city><image1>file://" + folder + "/missing.png</image1>"));
        Assert.Equal("Haifa", Read("homely.xml").Rows[0]["city"]);
        Assert.False(string.IsNullOrEmpty(Read("homelessProxey.xml").Select("pirsumId='502'")[0]["result"] as string));
    }

    [Fact]
    public void RemoveDeletesTheAd()
    {
        Run(Job("501", "add", "<city>Haifa</city>"));
        Run(Job("503", "remove", "<publishId>1</publishId>"));
        // With its one ad removed, homely.xml holds no rows, so Read returns null.
        Assert.Null(Read("homely.xml"));
        Assert.Equal("1", Read("homelessProxey.xml").Select("pirsumId='503'")[0]["result"]);
    }

    [Fact]
    public void RunWithoutAJobChangesNothing()
    {
        // Same job as the add test except its clientIp, so nothing in the file belongs to this
        // machine.
        string jobs = Job("501", "add", "<city>Haifa</city>").Replace(ip, "another-client");
        Run(jobs);
        Assert.False(File.Exists(Path.Combine(folder, "homely.xml")));
        // The jobs file must stay exactly as written, with no result added.
        Assert.Equal("<jobs>" + jobs + "</jobs>", File.ReadAllText(Path.Combine(folder, "homelessProxey.xml")));
    }
}
