/*
 * Runs the built email program end to end against a small SMTP listener, then checks both the
 * database status column and what reached the wire. The constructor prepares the folder, seeds
 * email.mdb with one account and three messages, and starts Serve on a background thread before
 * any test calls Run. Serve appends each finished message to received, and a test inspects that
 * list once Run has seen its completion condition in the database or on screen. Dispose stops the
 * listener, and Serve ends through the exceptions it catches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// Runs email.exe as a user does, from a folder holding email.mdb and key.txt, against an SMTP
// listener on 127.0.0.1:25.
public class EmailTests : IDisposable
{
    /// <summary>
    /// Binds loopback port 25, so no other process on the machine may hold that port while these
    /// tests run.
    /// </summary>
    readonly TcpListener smtp = new TcpListener(IPAddress.Loopback, 25);
    /// <summary>
    /// Written by the Serve thread and read by the test thread; Serve adds to it under a lock on
    /// this list.
    /// </summary>
    readonly List<string> received = new List<string>();
    readonly string folder = Db.Folder();
    readonly string db;

    public EmailTests()
    {
        // Only .dll files and files whose names start with email.exe are copied, so the program
        // runs from the test folder beside its database.
        foreach (string f in Directory.GetFiles(Db.Repo("001_email/bin/Debug/net48")))
            if (f.EndsWith(".dll") || Path.GetFileName(f).StartsWith("email.exe"))
                File.Copy(f, Path.Combine(folder, Path.GetFileName(f)), true);
        File.WriteAllText(Path.Combine(folder, "att.txt"), "attached text");
        db = Path.Combine(folder, "email.mdb");
        // Row 1 already holds the status that Run waits for row 2 to reach, and must not be sent
        // again; row 2 puts two addresses in one comma-separated field and names att.txt by full
        // path; row 3 points at account 99, which matches no accounts row.
        Db.Run(db, File.ReadAllText(Db.Repo("001_email/email.sql")) +
            "insert into accounts values (1, 'Office', 'office@example.com', 'user', 'pw', '127.0.0.1');" +
            "insert into email values (1, 1, 'old@example.com', 'Old', 'sent before', '', 'נשלח');" +
            "insert into email values (2, 1, 'a@example.com,b@example.com', 'Hello', 'Body text', '" + Path.Combine(folder, "att.txt") + "', 'לא נשלח');" +
            "insert into email values (3, 99, 'c@example.com', 'NoAccount', 'x', '', 'לא נשלח');");
        smtp.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        // Stopping the listener makes the blocked AcceptTcpClient throw, which is the only way
        // Serve's endless loop ends.
        smtp.Stop();
    }

    // One message a connection: the envelope's recipients, then the message as sent.
    void Serve()
    {
        try
        {
            while (true)
                using (TcpClient client = smtp.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    string message = "";
                    writer.WriteLine("220 test");
                    // Every command gets 250 until QUIT or a closed stream; only RCPT lines and
                    // the data are kept, so HELO and MAIL FROM leave no trace in the recorded
                    // message.
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                    {
                        if (line.StartsWith("RCPT")) message += line + "\n";
                        if (line.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            // The data ends at a line holding a single dot, as SMTP requires; the
                            // 250 written after this block acknowledges that end.
                            for (string data = reader.ReadLine(); data != "."; data = reader.ReadLine())
                                message += data + "\n";
                            lock (received) received.Add(message);
                        }
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    // Starts the program, waits until done() holds, then ends it (it waits on its closing message box).
    bool Run(string arg, Func<bool> done)
    {
        ProcessStartInfo start = new ProcessStartInfo("mono", "email.exe " + arg) { WorkingDirectory = folder, UseShellExecute = false };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process program = Process.Start(start))
        {
            Stopwatch watch = Stopwatch.StartNew();
            bool finished;
            while (!(finished = done()) && watch.Elapsed.TotalSeconds < 60) Thread.Sleep(200);
            if (!program.HasExited) program.Kill();
            return finished;
        }
    }

    static bool WindowShown(string title)
    {
        // The title becomes an anchored pattern, so only a window named exactly NoAccount matches;
        // xdotool exits 0 only when it finds one.
        using (Process search = Process.Start(new ProcessStartInfo("xdotool", "search --name \"^" + title + "$\"") { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            search.StandardOutput.ReadToEnd();
            search.WaitForExit();
            return search.ExitCode == 0;
        }
    }

    string Status(int serial)
    {
        return (string)Db.Scalar(db, "select emailStatus from email where serial=" + serial);
    }

    [Fact]
    public void SendsOneMessageBySerialWithItsBccSubjectBodyAndAttachment()
    {
        // Row 3 must keep its seeded status because only serial 2 was asked for.
        Run("2", () => Status(2) == "נשלח");
        Assert.Equal("נשלח", Status(2));
        Assert.Equal("לא נשלח", Status(3));
        // Exactly one message shows row 1 was skipped and row 3 never reached the server.
        string message = Assert.Single(received);
        Assert.Contains("RCPT TO: <a@example.com>", message);
        Assert.Contains("RCPT TO: <b@example.com>", message);
        Assert.Contains("Subject: Hello", message);
        Assert.Contains("Body text", message);
        // The 13 ASCII bytes encode to 20 Base64 characters, short enough to sit on one line of
        // the message.
        Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("attached text")), message);
    }

    [Fact]
    public void SendsAllUnsentAndShowsTheErrorOfOneWithoutAccountUnderItsSubject()
    {
        Assert.True(Run("all", () => WindowShown("NoAccount")));
        Assert.Equal("נשלח", Status(2));
        Assert.Equal("לא נשלח", Status(3));
        string message = Assert.Single(received);
        Assert.Contains("Subject: Hello", message);
    }
}
