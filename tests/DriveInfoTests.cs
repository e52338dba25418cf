/*
 * Tests of the DriveInfo window, each run against its own made-up sysfs tree under a random temp
 * folder. xUnit makes a new class instance per test, so the constructor sets SYSFS_ROOT and
 * Dispose clears it and deletes the tree. Tests add disks, show the form, then read its single
 * grid and press its single button. Message boxes are caught and closed by a timer while the call
 * that shows them runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Multi_Tool.Tests
{
    // The window reads its drives from the WMI stand-in, pointed by SYSFS_ROOT at a made-up sysfs tree.
    public class DriveInfoTests : IDisposable
    {
        private readonly string sysfs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public DriveInfoTests()
        {
            Environment.SetEnvironmentVariable("SYSFS_ROOT", sysfs);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SYSFS_ROOT", null);
            // Guarded because tests that add no disk never create the folder, and Directory.Delete
            // throws on a missing one.
            if (Directory.Exists(sysfs))
                Directory.Delete(sysfs, true);
        }

        private void AddDisk(string name, string model, string serial)
        {
            string device = Directory.CreateDirectory(Path.Combine(sysfs, "block", name, "device")).FullName;
            File.WriteAllText(Path.Combine(device, "model"), model + "\n");
            if (serial != null)
                File.WriteAllText(Path.Combine(device, "serial"), "  " + serial + "\n");
        }

        private static DataGridView Grid(Form form)
        {
            // Single fails the test if the form holds no grid or more than one.
            return form.Controls.OfType<DataGridView>().Single();
        }

        // Runs action, closing each open form that matches while it runs; returns those forms.
        private static List<Form> FormsClosedDuring(Action action, Func<Form, bool> matches)
        {
            var closed = new List<Form>();
            // A Windows Forms timer ticks only while a message loop runs, such as Application.Run
            // or a modal dialog inside action; closing the form ends that loop so action returns.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Copied to an array first, since Close removes the form from OpenForms while
                    // it is being enumerated.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(matches).ToArray())
                    {
                        closed.Add(form);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        // The texts of the message boxes that action shows (Mono's MessageBox is a modal form that
        // keeps its text in the field msgbox_text).
        private static List<string> MessagesShownBy(Action action)
        {
            return FormsClosedDuring(action, f => f.Modal)
                .Select(box => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).ToList();
        }

        [Fact]
        public void MainOpensTheDriveInfoWindow()
        {
            AddDisk("sda", "Disk A", "A1");
            // EntryPoint is Main, whose Application.Run returns only once the timer closes the
            // window; matching every form lets Single check that exactly one opened.
            Form shown = Assert.Single(FormsClosedDuring(() => typeof(DriveInfo).Assembly.EntryPoint.Invoke(null, null), f => true));
            Assert.IsType<DriveInfo>(shown);
            Assert.Equal("Drive Info", shown.Text);
        }

        [Fact]
        public void LoadShowsOneRowPerDiskDrive()
        {
            AddDisk("sda", "Disk A", "A1");
            AddDisk("sdb", "Disk B", null);
            using (var form = new DriveInfo())
            {
                form.Show();
                DataGridView grid = Grid(form);
                Assert.Equal(new[] { "Name", "Type", "Disk", "Serial Number" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(new[] { "Disk A|Disk drive|PHYSICALDRIVE0|A1", "Disk B|Disk drive|PHYSICALDRIVE1|" },
                    grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
            }
        }

        [Fact]
        public void LoadShowsTheWmiFailureAndAnEmptyGrid()
        {
            using (var form = new DriveInfo())
            {
                // With no disk added, loading fails, and Show runs Load, which raises the message
                // box.
                List<string> messages = MessagesShownBy(form.Show);
                Assert.StartsWith("An error occurred while querying for WMI data: ", Assert.Single(messages));
                Assert.Empty(Grid(form).Rows);
            }
        }

        [Fact]
        public void CopyPutsTheSelectedRowsOnTheClipboardInGridOrder()
        {
            AddDisk("sda", "Disk A", "A1");
            AddDisk("sdb", "Disk B", "B2");
            AddDisk("sdc", "Disk C", null);
            using (var form = new DriveInfo())
            {
                form.Show();
                DataGridView grid = Grid(form);
                // Clears the selection the grid holds after showing, so only the rows picked below
                // are selected.
                grid.ClearSelection();
                // Row 2 is selected before row 0 to check that the clipboard follows grid order,
                // not selection order.
                grid.Rows[2].Selected = true;
                grid.Rows[0].Selected = true;
                // No message box means the copy succeeded.
                Assert.Empty(MessagesShownBy(form.Controls.OfType<Button>().Single().PerformClick));
                // Each row becomes "Header: value" pairs joined by tabs and ending in NewLine.
                Assert.Equal("Name: Disk A\tType: Disk drive\tDisk: PHYSICALDRIVE0\tSerial Number: A1" + Environment.NewLine
                    + "Name: Disk C\tType: Disk drive\tDisk: PHYSICALDRIVE2\tSerial Number: " + Environment.NewLine, Clipboard.GetText());
            }
        }

        [Fact]
        public void CopyWithNoRowSelectedShowsTheErrorMessage()
        {
            AddDisk("sda", "Disk A", "A1");
            using (var form = new DriveInfo())
            {
                form.Show();
                // With nothing selected, the copy is expected to fail and report it.
                Grid(form).ClearSelection();
                List<string> messages = MessagesShownBy(form.Controls.OfType<Button>().Single().PerformClick);
                Assert.StartsWith("Failed to copy content to clipboard. ", Assert.Single(messages));
            }
        }
    }
}
