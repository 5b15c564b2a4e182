/*
 * Drives DB_Access against GameServer.Server, which runs in this same process and is started once
 * for the class by the static constructor. Each test instance gets a fresh temporary folder
 * holding KNIGHTS.csv and dummy .dxt files, and Dispose removes that folder again. Because each
 * dummy file holds its own path as text, a test reads a flag slot back to learn which source file
 * was copied into it. Anything the server prints lands in ServerOutput, which the message test
 * polls.
 */
using System;
using System.IO;
using System.Threading;
using GameServer;
using Xunit;

namespace BravoTec.Tests
{
    // Runs DB_Access against the game server stand-in on loopback, in a game folder of its own.
    public class DB_AccessTests : IDisposable
    {
        /// <summary>
        /// Static so that the single server thread and every test instance share the same capture.
        /// </summary>
        private static readonly StringWriter ServerOutput = new StringWriter();
        private readonly string previousFolder = Directory.GetCurrentDirectory();
        private readonly string gameFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static DB_AccessTests()
        {
            // Routes all Console output of the process into ServerOutput, including what Server
            // prints for requests that are not queries, through a synchronized writer because the
            // server thread writes to it.
            Console.SetOut(TextWriter.Synchronized(ServerOutput));
            // Binds the port DB_Access connects to; a static constructor runs once, and a second
            // bind of the same port would throw.
            var listener = Server.Listen(DB_Access.port);
            // A background thread, so the endless Serve loop does not keep the test process alive
            // after the tests finish.
            new Thread(() => Server.Serve(listener)) { IsBackground = true }.Start();
        }

        public DB_AccessTests()
        {
            Directory.CreateDirectory(Path.Combine(gameFolder, "Misc/Flag"));
            Directory.CreateDirectory(Path.Combine(gameFolder, "symbol_us"));
            // Server loads TABLE.csv relative to the current directory of the process, so this
            // also points the in-process server at this test's KNIGHTS.csv.
            Directory.SetCurrentDirectory(gameFolder);
            File.WriteAllLines("KNIGHTS.csv", new[]
            {
                "IDNum,IDName,Nation,Points,Ranking,sMarkVersion",
                "11,Fifth,1,950,5,2",
                "12,First,1,15000,1,7",
                "13,Second,1,9000,2,3",
                "14,Sixth,1,120,6,1",
                "15,Third,1,5400,3,4",
                "16,Fourth,1,1200,4,9",
                "21,HumanTop,2,20000,1,5",
                "22,HumanNext,2,700,2,3",
            });
            // Clans 11 and 15 get no symbol file here, while two bat_e_flag_128 flag files are
            // present; the assertions below show which slots end up with one of those flag files
            // instead.
            foreach (string name in new[] { "symbol_us/s_1_12_1.dxt", "symbol_us/s_1_12_7.dxt", "symbol_us/s_1_13_3.dxt",
                "symbol_us/s_1_16_4.dxt", "symbol_us/s_1_14_6.dxt", "symbol_us/s_1_21_1.dxt",
                "Misc/Flag/bat_e_flag_128_karus_12.dxt", "Misc/Flag/bat_e_flag_128_elmo_13.dxt" })
                File.WriteAllText(name, name);
        }

        public void Dispose()
        {
            // Switches back before deleting, because Windows refuses to delete a folder that is
            // the current directory of the process.
            Directory.SetCurrentDirectory(previousFolder);
            Directory.Delete(gameFolder, true);
        }

        [Fact]
        public void ChangeDXT_Karus_FillsTheFiveSlotsWithTheTopClansBySymbol()
        {
            new DB_Access().changeDXT_Karus();

            // Slots 03 and 04 are not checked here; each text read back names the file that was
            // copied into that slot.
            Assert.Equal("symbol_us/s_1_12_1.dxt", File.ReadAllText("Misc/Flag/bat_e_flag_111_karss_01.dxt"));
            Assert.Equal("symbol_us/s_1_13_3.dxt", File.ReadAllText("Misc/Flag/bat_e_flag_111_karss_02.dxt"));
            Assert.Equal("Misc/Flag/bat_e_flag_128_karus_12.dxt", File.ReadAllText("Misc/Flag/bat_e_flag_111_karss_05.dxt"));
            Assert.Equal("symbol_us/s_1_16_4.dxt", File.ReadAllText("Misc/Flag/bat_e_flag_111_karss_06.dxt"));
            Assert.Equal("Misc/Flag/bat_e_flag_128_karus_12.dxt", File.ReadAllText("Misc/Flag/bat_e_flag_111_karss_07.dxt"));
        }

        [Fact]
        public void ChangeDXT_Human_WithTwoClans_WritesOnlyTheFirstTwoSlots()
        {
            new DB_Access().changeDXT_Human();

            Assert.Equal("symbol_us/s_1_21_1.dxt", File.ReadAllText("Misc/Flag/bat_e_flag_155_karss_03.dxt"));
            Assert.Equal("Misc/Flag/bat_e_flag_128_elmo_13.dxt", File.ReadAllText("Misc/Flag/bat_e_flag_155_karss_04.dxt"));
            // Only two Nation 2 clans exist, and the folder is new for each test, so slots 08 to
            // 10 can only exist if changeDXT_Human wrote them.
            Assert.False(File.Exists("Misc/Flag/bat_e_flag_155_karss_10.dxt"));
            Assert.False(File.Exists("Misc/Flag/bat_e_flag_155_karss_09.dxt"));
            Assert.False(File.Exists("Misc/Flag/bat_e_flag_155_karss_08.dxt"));
        }

        [Fact]
        public void SendMessage_ReachesTheServer()
        {
            // This text does not match the server's SELECT pattern, so the server prints it to
            // Console, which is ServerOutput.
            DB_Access.sendMessage("Castle siege at 21:00");

            // Polls up to 100 times with 50 ms sleeps, about five seconds, because the server
            // thread handles the connection independently of this test.
            for (int i = 0; i < 100 && !ServerOutput.ToString().Contains("Castle siege at 21:00"); i++)
                Thread.Sleep(50);
            Assert.Contains("Castle siege at 21:00", ServerOutput.ToString());
        }
    }
}
