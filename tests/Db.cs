using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Mono.Data.Sqlite;

// Makes an office folder with an SQLite database (as the OleDb stand-in keeps each .mdb) and key.txt.
static class Db
{
    public static string Folder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "key.txt"), "123456\n");
        return folder;
    }

    // A path in the repository, from the tests' output folder
    public static string Repo(string path)
    {
        return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../..", path));
    }

    public static void Run(string file, string sql)
    {
        using (SqliteConnection cn = new SqliteConnection("Data Source=" + file + ";Version=3"))
        {
            cn.Open();
            using (SqliteCommand cmd = new SqliteCommand(sql, cn)) cmd.ExecuteNonQuery();
        }
    }

    public static object Scalar(string file, string sql)
    {
        using (SqliteConnection cn = new SqliteConnection("Data Source=" + file + ";Version=3"))
        {
            cn.Open();
            using (SqliteCommand cmd = new SqliteCommand(sql, cn)) return cmd.ExecuteScalar();
        }
    }

    [DllImport("libc")]
    static extern int readlink(string path, byte[] buffer, int size);

    // How many of this process's open files are the given file
    public static int OpenHandles(string file)
    {
        int count = 0;
        byte[] buffer = new byte[4096];
        foreach (string fd in Directory.GetFiles("/proc/self/fd"))
        {
            int length = readlink(fd, buffer, buffer.Length);
            if (length > 0 && Encoding.UTF8.GetString(buffer, 0, length) == file) count++;
        }
        return count;
    }
}
