/*
 * Command-line entry that takes a scanned barcode, a machine ID and a shift ID, creates and seeds
 * a sample SQLite database on first run, and passes the three arguments to PrintManager.Print. The
 * first-run check uses the same fallback as SqlHelper.Open, so the sample data lands in the file
 * that the print run later reads.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using Zenrolor.Compressor.Data.DB;

namespace BarTenderPrint.Example
{
    class Program
    {
        static int Main(string[] args)
        {
            // With fewer than three arguments the program prints usage and exits with code 1
            // before it does any database work.
            if (args.Length < 3)
            {
                Console.WriteLine("用法：dotnet run --project example -- <barcode> <machine> <shiftId>");
                return 1;
            }
            // 未设置BARTENDERPRINT_DB且无BarTenderPrint.db时，建库并写入示例数据
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("BARTENDERPRINT_DB")) && !File.Exists("BarTenderPrint.db"))
            {
                using (SqliteConnection conn = SqlHelper.Open())
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    // The schema script and the sample script are joined into one command text and
                    // run in a single ExecuteNonQuery. Both are read from the application's base
                    // directory, while the database file is relative to the working directory.
                    cmd.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "schema.sql"))
                        + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sample.sql"));
                    cmd.ExecuteNonQuery();
                }
                Console.WriteLine("已创建示例数据库BarTenderPrint.db");
            }
            // int.Parse throws on a non-numeric machine argument, so such input ends in an
            // exception rather than exit code 1.
            new PrintManager().Print(args[0], int.Parse(args[1]), args[2]);
            return 0;
        }
    }
}
