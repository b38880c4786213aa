/*
 * Checks which external commands each client menu action launches, by putting stub programs first
 * on PATH and reading the lines they write to a per-test log file. The server list the tray reads
 * lives in a Mono registry under a temporary directory, emptied before each test and filled with
 * AddServer. Commands start without being waited for, so assertions about output go through Ran,
 * which polls, or RanNothing, which waits a fixed second.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SysTraySample.Tests
{
    // The jobs that run the client's commands, with stubs/ first on PATH and the client's server list in a registry of the test's own.
    public class ClientTests : IDisposable
    {
        const string DcServers = @"Software\Softricity\SoftGrid Client\CurrentVersion\DC Servers";
        readonly string log = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        static ClientTests()
        {
            // Runs once before any test, so every registry access in the process goes to a
            // throwaway directory. The stubs path is four directories above the build output.
            string registry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public ClientTests()
        {
            // xUnit builds a new instance per test, so each test gets its own random log path and
            // a server list that is cleared, without error when it is already absent.
            Environment.SetEnvironmentVariable("SFTSTUB_LOG", log);
            Registry.LocalMachine.DeleteSubKeyTree(DcServers, false);
        }

        public void Dispose()
        {
            File.Delete(log);
        }

        [Fact]
        public void RefreshAndDoubleClickRefreshFromTheServerWhoseIdIs1()
        {
            AddServer("Backup", "2");
            AddServer("Main Server", "1");

            Tray.Item(new Form(), "Refresh").PerformClick();
            Assert.Equal(new[] { "sftmime\t/refresh\tserver:main server" }, Ran());

            // Removes the first run's line so the double-click result is read on its own; the
            // logged server name is lowercased.
            File.Delete(log);
            Tray.Raise(new Form(), "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(new[] { "sftmime\t/refresh\tserver:main server" }, Ran());
        }

        [Fact]
        public void RefreshWithoutAServerWhoseIdIs1RunsNothing()
        {
            // With no servers at all a dialog is expected. With only an ID 2 server no dialog is
            // expected, and in both cases nothing may run.
            Assert.NotNull(Tray.ClickAndAnswer(Tray.Item(new Form(), "Refresh"), dialog => Click(dialog, "OK")));

            AddServer("Backup", "2");
            Assert.Null(Tray.ClickAndAnswer(Tray.Item(new Form(), "Refresh"), dialog => Click(dialog, "OK")));
            Assert.True(RanNothing());
        }

        [Fact]
        public void ClientOptionsRunsTheClientsOptions()
        {
            Tray.Item(new Form(), "Client Options").PerformClick();

            Assert.Equal(new[] { "sfttray.exe\t/options" }, Ran());
        }

        [Fact]
        public void RemoveAllAppsRunsTheRemoveOnlyWhenAnsweredYes()
        {
            var form = new Form();

            Tray.ClickAndAnswer(Tray.Item(form, "Remove All Apps"), dialog => Click(dialog, "No"));
            Assert.True(RanNothing());

            Tray.ClickAndAnswer(Tray.Item(form, "Remove All Apps"), dialog => Click(dialog, "Yes"));

            Assert.Equal(new[] { "sftmime\t/remove\tobj:app\t/global\t/complete" }, Ran());
        }

        static void AddServer(string name, string id)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(DcServers + @"\" + name))
            {
                key.SetValue("ID", id);
            }
        }

        static void Click(System.Windows.Forms.Form dialog, string text)
        {
            dialog.Controls.OfType<Button>().Single(button => button.Text == text).PerformClick();
        }

        // The lines the stubs logged, once there are any (the client's commands run without being waited for).
        string[] Ran()
        {
            // Polls up to 50 times, 100 ms apart (about 5 seconds), until the log exists and ends
            // with a newline, so a whole line has been written; on timeout it returns what is
            // there or an empty array.
            for (int tries = 0; tries < 50 && !(File.Exists(log) && File.ReadAllText(log).EndsWith("\n")); tries++)
            {
                Thread.Sleep(100);
            }
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        bool RanNothing()
        {
            Thread.Sleep(1000);
            return !File.Exists(log);
        }
    }
}
