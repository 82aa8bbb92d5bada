/*
 * Tests the version window opened from the settings window. It checks the version label and the
 * refusal of a wrong key, and the trial run counter kept in the registry. It also runs the update
 * check against a local server script through an HTTP proxy, including the download into root_path
 * and the is_in_root_path check. Message boxes are answered by a ModalCloser; the version window
 * itself goes to OtherDialog, which runs the test's action and then closes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using JalneVio;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    [TestFixture]
    public class VersionTests
    {
        /// <summary>Opens the version window with the settings window's button8 and runs act on it before it is closed.</summary>
        static void OnVersionWindow(ModalCloser closer, Action<Form> act)
        {
            Form1 form = TestUtil.StartForm1();
            try
            {
                form.button6.PerformClick();
                TestUtil.Pump(100);
                bool seen = false;
                // OtherDialog runs in the version window's modal loop while button8's click is
                // still under way, so seen is set before PerformClick returns. Closing in finally
                // ends that loop even if act throws.
                closer.OtherDialog = f => { try { seen = f is Form_Version; act(f); } finally { f.Close(); } };
                TestUtil.Field<Button>(form.Form2Obj, "button8").PerformClick();
                Assert.IsTrue(seen, "version window");
            }
            finally
            {
                form.Close();
            }
        }

        [Test]
        public void VersionWindowShowsTrialAndRefusesWrongKey()
        {
            string version = null;
            using (ModalCloser closer = new ModalCloser())
            {
                OnVersionWindow(closer, f =>
                {
                    version = TestUtil.Field<Label>(f, "label93").Text;
                    // The key typed here is expected to be refused; the closer answers and records
                    // the failure message.
                    TestUtil.Field<TextBox>(f, "textBox1").Text = "0123456789abcdef0123456789abcdef";
                    TestUtil.Field<Button>(f, "button1").PerformClick();
                });
                Assert.AreEqual("2.05" + Form_Version.test_mode_str, version);
                StringAssert.Contains("認証が失敗しました", closer.AllText);
            }
            // A refused key leaves auth_flg false and writes no key file under root_path.
            Assert.IsFalse(Form_Version.auth_flg);
            Assert.IsFalse(File.Exists(Path.Combine(Form1.root_path, "FileCompBackup.key")));
        }

        // Run alone with its own fresh HOME (tests/run_tests.sh): it uses this user's trial up.
        [Test, Category("Trial")]
        public void TrialRunsAreRefusedOnceTheCountIsUsedUp()
        {
            // Starting Form1 once runs trial_check and sets up the trial state before counting.
            TestUtil.StartForm1().Close();
            string date = null;
            int recorded = 0, recorded_b = 0, runs = 0;
            // Runs already used are subtracted, so with a limit of 100 and 3 used, exactly 97 more
            // checks return true.
            int old_count = Form_Version.un_auth_exec_count;
            using (ModalCloser closer = new ModalCloser())
            {
                // Each run is recorded in the registry, as the program does before a comparison or backup.
                while (Form_Version.un_auth_exec_check() && runs < 200)
                {
                    runs++;
                }
                Assert.AreEqual(100 - old_count, runs);
                StringAssert.Contains("既定の実行回数に達しました", closer.AllText);
                // reg_get returns the stored run count through its ref parameters; after the
                // refusal it must equal the limit.
                Assert.IsTrue(Form_Version.reg_get(Form_Version.tool_name, Form_Version.file_Version, ref date, ref recorded, ref recorded_b));
                Assert.AreEqual(100, recorded);
            }
        }

        /// <summary>
        /// CallerFilePath supplies this source file's path at build time, so the server script is
        /// found next to the sources rather than in the output folder.
        /// </summary>
        static string source_dir([CallerFilePath] string path = "")
        {
            return Path.GetDirectoryName(path);
        }

        [Test]
        public void UpdateCheckShowsNewestVersionAndDownloadsItsFileFromStandInServer()
        {
            string dir = TestUtil.NewDir("upd");
            TestUtil.Write(Path.Combine(dir, "FileCompBackup_version.txt"),
                "version: 2.00\nfile: FileCompBackup_v200.zip\nversion: 2.30\nfile: FileCompBackup_v230.zip\ninfo: newest\n" +
                "version: 2.10\nfile: FileCompBackup_v210.zip\ninfo: smaller\n");
            // Only the 2.10 archive exists in the served folder, so the content check passes only
            // if that file is fetched.
            TestUtil.Write(Path.Combine(dir, "FileCompBackup_v210.zip"), "v210");
            string target = Path.Combine(Form1.root_path, "FileCompBackup_v210.zip");
            string certs = TestUtil.NewDir("cert");
            ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + Path.Combine(source_dir(), "..", "stubs", "update_server.py") + "\" 0 \"" + dir + "\" \"" + certs + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            Process server = Process.Start(psi);
            string old_proxy = Environment.GetEnvironmentVariable("http_proxy");
            try
            {
                string line = server.StandardOutput.ReadLine();
                // this user trusts the stand-in's certificate for tools.example, as in the README
                ProcessStartInfo trust = new ProcessStartInfo("cert-sync", "--quiet --user \"" + Path.Combine(certs, "tools.example.pem") + "\"");
                trust.UseShellExecute = false;
                // Waits for the certificate to be installed before any request is made.
                Process.Start(trust).WaitForExit();
                Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + line.Substring(line.LastIndexOf(':') + 1));
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();	// as if started with http_proxy set (Mono reads it once)
                string shown = null;
                bool[] inside = new bool[3];
                // Every message box is answered Yes, so the update prompts are accepted and the
                // download goes ahead.
                using (ModalCloser closer = new ModalCloser(DialogResult.Yes))
                {
                    OnVersionWindow(closer, f =>
                    {
                        TestUtil.Field<Button>(f, "button91").PerformClick();
                        shown = TestUtil.Field<TextBox>(f, "textBox92").Text;
                        TestUtil.Field<Button>(f, "button92").PerformClick();
                        // is_in_root_path should accept a file directly inside root_path, and
                        // reject both a path that climbs out with '..' and root_path itself.
                        inside[0] = (bool)TestUtil.Call(f, "is_in_root_path", Path.Combine(Form1.root_path, "a.zip"));
                        inside[1] = (bool)TestUtil.Call(f, "is_in_root_path", Path.Combine(Form1.root_path, "../a.zip"));
                        inside[2] = (bool)TestUtil.Call(f, "is_in_root_path", Form1.root_path);
                    });
                    Assert.AreEqual("2.30", shown);
                    StringAssert.Contains("アップデート可能な2つのバージョン", closer.AllText);
                    StringAssert.Contains("ダウンロード完了", closer.AllText);
                }
                Assert.AreEqual("v210", File.ReadAllText(target));
                CollectionAssert.AreEqual(new[] { true, false, false }, inside);
            }
            finally
            {
                // Cleanup restores the proxy variable and the default proxy, and deletes the
                // downloaded archive so later runs start without it.
                server.Kill();
                Environment.SetEnvironmentVariable("http_proxy", old_proxy);
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                File.Delete(target);
            }
        }
    }
}
