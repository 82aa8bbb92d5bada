/*
 * Starts the main window with the shared helper, clicks button6 and checks that the settings form
 * Form1 holds becomes visible, has five tabs and has 試供品モード in its title.
 */
using System.Windows.Forms;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    [TestFixture]
    public class StartTests
    {
        [Test]
        public void MainWindowOpensSettingsWindowWithAllTabs()
        {
            Form1 form = TestUtil.StartForm1();
            try
            {
                Assert.IsFalse(form.Form2Obj.Visible);
                form.button6.PerformClick();
                // Pumping for 100 ms lets the window messages queued by the click run before
                // Visible is read.
                TestUtil.Pump(100);
                Assert.IsTrue(form.Form2Obj.Visible);
                TabControl tabs = TestUtil.Field<TabControl>(form.Form2Obj, "tabControl1");
                Assert.AreEqual(5, tabs.TabPages.Count);
                StringAssert.Contains("試供品モード", form.Form2Obj.Text);
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving the main window open
                // for later tests.
                form.Close();
            }
        }
    }
}
