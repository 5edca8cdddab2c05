/*
 * Tests library classes of the application directly, reaching non-public members through Create
 * and Ui.Call. It covers the expression calculator's cache and its behaviour under two threads,
 * the license checks, and the FTP client. The FTP client runs against a local Python FTP server
 * that FtpServer starts and the test kills in finally. The FTP test also sets Login's static
 * server and user fields; the remote folder the test expects mirrors them.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DRAVOTRO.Tests
{
    public class LibraryTests
    {
        static object Create(string type)
        {
            // Looks the type up by full name in the application assembly; true allows a non-public
            // constructor.
            return Activator.CreateInstance(typeof(Login).Assembly.GetType(type), true);
        }

        [Fact]
        public void EmitCalculate_compiles_an_expression_and_serves_it_again_from_its_cache()
        {
            Assert.Equal(6m, API.EmitCalculate.Calculate("1.5m*4"));
            // The private static cache is read by reflection and is keyed by the expression text.
            IDictionary cache = (IDictionary)typeof(API.EmitCalculate).GetField("cacheInstances", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            object compiled = cache["1.5m*4"];
            Assert.Equal(6m, API.EmitCalculate.Calculate("1.5m*4"));
            // The same object after the second call shows the compiled code was reused, not
            // rebuilt.
            Assert.Same(compiled, cache["1.5m*4"]);
            decimal[] both = new decimal[2];
            // Two threads compute the same new expression at once. Exceptions are swallowed, so a
            // failure leaves its slot at 0 and fails the assertion instead of ending the test run.
            Thread[] threads = Enumerable.Range(0, 2).Select(i => new Thread(() => { try { both[i] = API.EmitCalculate.Calculate("7m*6"); } catch (Exception) { } })).ToArray();
            foreach (Thread t in threads) t.Start();
            foreach (Thread t in threads) t.Join();
            Assert.Equal(new[] { 42m, 42m }, both);
        }

        [Fact]
        public void License_refuses_a_missing_file_a_missing_node_a_foreign_sn_and_a_wrong_sn()
        {
            object license = Create("DRAVOTRO.API.License");
            string dir = Path.Combine(Path.GetTempPath(), "dravotro-license");
            Directory.CreateDirectory(dir);
            string partial = Path.Combine(dir, "partial.xml");
            File.WriteAllText(partial, "<licenseInfo><main><ProductCode>DRAVOTRO</ProductCode><CompanyCode>C1</CompanyCode><MacCode>M</MacCode></main></licenseInfo>");
            // A missing file, a file whose main node has no serial, and the application's own
            // Sys.XML must all be refused.
            Assert.False((bool)Ui.Call(license, "TO_CheckLicenseExist", Path.Combine(dir, "none.xml")));
            Assert.False((bool)Ui.Call(license, "TO_CheckLicenseExist", partial));
            Assert.False((bool)Ui.Call(license, "TO_CheckLicenseExist", Path.Combine(Application.StartupPath, "Sys.XML")));
            // A serial that does not fit company C1 and product DRAVOTRO must be refused.
            Assert.False((bool)Ui.Call(license, "TO_CheckLicense", "C1", "DRAVOTRO", Convert.ToBase64String(new byte[16])));
        }

        /// <summary>Starts tests/ftpserver.py on 127.0.0.1:21 with Uploadftp's account over a new root holding dravotro/.</summary>
        internal static Process FtpServer(out string root)
        {
            // A unique root per call keeps runs apart; the dravotro folder under it is where the
            // client's paths start.
            root = Path.Combine(Path.GetTempPath(), "dravotro-ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "dravotro"));
            // The script is looked up beside the test assembly.
            string script = Path.Combine(Path.GetDirectoryName(new Uri(typeof(LibraryTests).Assembly.CodeBase).LocalPath), "ftpserver.py");
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", script + " " + root + " clientftp <ftp-password>") { UseShellExecute = false });
            // Polls port 21 up to 100 times, 100 ms apart, about 10 seconds in all. If the server
            // never answers, the process is still returned and the FTP calls fail instead.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", 21).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            return server;
        }

        [Fact]
        public void Uploadftp_works_against_a_local_ftp_server_with_its_own_account()
        {
            string root;
            Process server = FtpServer(out root);
            // 1000 three-byte UTF-8 characters plus 2000 ASCII characters give 5000 bytes, so the
            // size checks must count bytes, not characters.
            string content = new string('数', 1000) + new string('x', 2000);
            string local = Path.Combine(root, "report.txt"), down = Path.Combine(root, "down.txt"), part = Path.Combine(root, "part.txt");
            File.WriteAllText(local, content);
            string remote = "dravotro/test/admin";
            // The remote folder dravotro/test/admin mirrors serviceuser and MainLoginname as set
            // here.
            Login.serviceip = "127.0.0.1";
            Login.serviceuser = "test";
            Login.MainLoginname = "admin";
            try
            {
                Ui.Run(u =>
                {
                    object ftp = Create("DRAVOTRO.API.Uploadftp");
                    ProgressBar prog = new ProgressBar();
                    // checkDirectory must create the nested folder under the server's dravotro
                    // folder.
                    Assert.True((bool)Ui.Call(ftp, "checkDirectory", "docs", "2026"));
                    Assert.True(Directory.Exists(Path.Combine(root, "dravotro", "docs", "2026")));
                    Assert.True((bool)Ui.Call(ftp, "UPloadFile", local, prog));
                    string[] list = (string[])Ui.Call(ftp, "GetFileList", new Uri("ftp://127.0.0.1/" + remote + "/"), "clientftp", "<ftp-password>");
                    Assert.Contains(list, l => l.EndsWith("report.txt"));
                    long size = new FileInfo(local).Length;
                    // The remote size must equal the local byte length, 5000.
                    Assert.Equal(size, (long)Ui.Call(ftp, "GetFileSize", local, remote));
                    Assert.True((bool)Ui.Call(ftp, "ftpDownload", remote + "/report.txt", down, prog));
                    Assert.Equal(content, File.ReadAllText(down));
                    byte[] bytes = File.ReadAllBytes(local);
                    // part holds the first 1000 bytes. Resuming from offset 1000 must append the
                    // remaining 4000 and rebuild the file byte for byte.
                    File.WriteAllBytes(part, bytes.Take(1000).ToArray());
                    Assert.True((bool)Ui.Call(ftp, "FtpBrokenDownload", remote + "/report.txt", part, true, 1000L, null));
                    Assert.Equal(bytes, File.ReadAllBytes(part));
                    Assert.True((bool)Ui.Call(ftp, "ftpDelete", remote + "/report.txt", "report.txt"));
                    Assert.False(File.Exists(Path.Combine(root, remote, "report.txt")));
                    // Failures are reported, and leave the local files closed and whole.
                    Assert.False((bool)Ui.Call(ftp, "ftpDelete", remote + "/report.txt", "report.txt"));
                    Assert.False((bool)Ui.Call(ftp, "ftpDownload", remote + "/report.txt", down, prog));
                    // This write succeeds only if the failed download let go of the file.
                    File.WriteAllText(down, "");
                    // A folder with the file's name makes the upload fail on the server.
                    Directory.CreateDirectory(Path.Combine(root, remote, "report.txt"));
                    Assert.False((bool)Ui.Call(ftp, "UPloadFile", local, prog));
                    // Rewriting local likewise shows that the failed upload closed it.
                    File.WriteAllText(local, content);
                    Assert.True((bool)Ui.Call(ftp, "CreateDir", "dravotro/new", local));
                    Assert.True(Directory.Exists(Path.Combine(root, "dravotro", "new")));
                    Assert.Equal(content, File.ReadAllText(local));
                });
            }
            finally
            {
                // Stops the Python server that FtpServer started.
                server.Kill();
                Login.serviceip = "";
            }
        }
    }
}
