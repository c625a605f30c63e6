/*
 * End-to-end tests of PrintManager against a fresh SQLite file, reached through the
 * BARTENDERPRINT_DB variable that SqlHelper.Open reads. The constructor builds the schema, seeds
 * three machines that each point at temporary templates, and adds products bound to those machines
 * plus one product bound to a machine that does not exist. Each test prints one scanned barcode
 * with shift ID "01" and checks the captured output.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using Xunit;

namespace BarTenderPrint.Tests
{
    public class PrintManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the GUID file name gives every test its
        /// own database.
        /// </summary>
        readonly string dbPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// All three machines share the nameplate template, while each of the other templates
        /// belongs to one machine.
        /// </summary>
        readonly string nameplate = ConsoleCapture.Template("code0", "Date=0000");
        readonly string barcode = ConsoleCapture.Template("code0");
        readonly string qrcode = ConsoleCapture.Template("code0", "code1", "code2");
        readonly string carton = ConsoleCapture.Template("CheckCode");

        public PrintManagerTests()
        {
            // The variable is set before any PrintManager call, so every connection that SqlHelper
            // opens during the test uses this file.
            Environment.SetEnvironmentVariable("BARTENDERPRINT_DB", "Data Source=" + dbPath);
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + dbPath))
            {
                conn.Open();
                SqliteCommand cmd = conn.CreateCommand();
                // P9 is bound to machine ID 9, which has no Machine row. Machine 2 has an empty
                // prefix and an empty code type, and the template paths are bound as parameters.
                cmd.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "schema.sql"))
                    + "INSERT INTO Machine VALUES (1, 'T1', 'Name1', 0, '1', 1, 1, $np, $bc, 'K', '', '115');"
                    + "INSERT INTO Machine VALUES (2, 'T2', 'Carton2', 1, '2', 0, 0, $np, $ct, '', '', '');"
                    + "INSERT INTO Machine VALUES (3, 'T3', 'Name3', 2, '3', 1, 0, $np, $qr, 'K', '', '103');"
                    + "INSERT INTO Product VALUES ('P1', 1, 'X2411150012'), ('P2', 2, 'X2403050007'), ('P3', 3, 'X2411150012'), ('P9', 9, 'X2411150012');";
                cmd.Parameters.AddWithValue("$np", nameplate);
                cmd.Parameters.AddWithValue("$bc", barcode);
                cmd.Parameters.AddWithValue("$ct", carton);
                cmd.Parameters.AddWithValue("$qr", qrcode);
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("BARTENDERPRINT_DB", null);
            // Pooled connections can keep the file open, so the pools are cleared before the
            // delete. The variable is reset so that later code falls back to the default database.
            SqliteConnection.ClearAllPools();
            File.Delete(dbPath);
        }

        static string Print(string scanned, int machine)
        {
            return ConsoleCapture.Run(() => new PrintManager().Print(scanned, machine, "01"));
        }

        [Fact]
        public void BarcodeLabel_PrintsNameplateAndCode()
        {
            // This is the only machine whose expected output fills Date and whose codeType115
            // string carries the raw shift ID.
            string output = Print("P1", 1);

            // Nameplate: "A" + yyMMdd + shop + shift letter + serial, and MMdd.
            Assert.Contains(nameplate + " code0=A2411151A0012 Date=1115", output);
            // codeType115 gets the raw shift ID: yyMMdd + "C" + "01" + serial.
            Assert.Contains(barcode + " code0=241115C010012", output);
        }

        [Fact]
        public void CartonLabel_PrintsNameplateAndProductName()
        {
            string output = Print("P2", 2);

            // Unlike machine 1, this expected nameplate has no leading "A", leaves Date at the
            // template's "0000", and takes its digits from P2's seeded value.
            Assert.Contains(nameplate + " code0=2403052A0007 Date=0000", output);
            // The carton template's CheckCode field receives the machine's product name.
            Assert.Contains(carton + " CheckCode=Carton2", output);
        }

        [Fact]
        public void QRLabel_PrintsNameplateAndParts()
        {
            string output = Print("P3", 3);

            Assert.Contains(nameplate + " code0=A2411153A0012 Date=0000", output);
            // The shift ID "01" is no ENShift name, so codeType103 writes shift 7.
            Assert.Contains(qrcode + " code0=0000000K7BF7012 code1=7BF code2=7012", output);
        }

        [Fact]
        public void UnknownMachine_PrintsNoLabel()
        {
            string output = Print("P9", 9);

            // An unknown machine stops the run before any field is filled or printing starts.
            Assert.Contains("未找到该机种信息", output);
            Assert.DoesNotContain("code0=", output);
            Assert.DoesNotContain("开始打印", output);
        }

        [Fact]
        public void UnknownBarcode_PrintsNoLabel()
        {
            string output = Print("P0", 1);

            // An unmatched scan still reports the half-part lookup but never starts printing.
            Assert.Contains("半部件条码：", output);
            Assert.DoesNotContain("开始打印", output);
        }

        [Fact]
        public void EmptyBarcode_PrintsNoLabel()
        {
            // An empty scan produces its own message, distinct from the unmatched case, and
            // printing does not start.
            string output = Print("", 1);

            Assert.Contains("半部件条码为空", output);
            Assert.DoesNotContain("开始打印", output);
        }
    }
}
