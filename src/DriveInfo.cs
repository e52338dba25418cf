/*
 * Shows each physical disk reported by the WMI Win32_DiskDrive class in a read-only grid and lets
 * the user copy selected rows as text. On load, a four-column DataTable gets one row per drive and
 * is bound to the grid; a WMI query error is shown in a message box instead of propagating. The
 * clipboard button walks the grid's rows and writes each selected row as tab-separated "Header:
 * value" pairs in display order, one line per row.
 */
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace Multi_Tool
{
    public partial class DriveInfo : Form
    {
        public DriveInfo()
        {
            InitializeComponent();
        }

        private void DriveInfo_Load(object sender, EventArgs e)
        {
            // Create a DataTable
            DataTable dtDiskInfo = new DataTable("Drive Info");
            dtDiskInfo.Columns.Add("Name", typeof(string));
            dtDiskInfo.Columns.Add("Type", typeof(string));
            dtDiskInfo.Columns.Add("Disk", typeof(string));
            dtDiskInfo.Columns.Add("Serial Number", typeof(string));

            try
            {
                // Query the WMI for the disk info
                using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_DiskDrive"))
                using (ManagementObjectCollection drives = objMOS.Get())
                foreach (ManagementObject drive in drives)
                {
                    string _sysName = (string)drive["Name"];
                    // Strips every backslash and dot from the WMI device name, so a value like
                    // \\.\DISK1 shows as DISK1.
                    var name = _sysName.Replace("\\", "").Replace(".", "");

                    // Fill the DataTable
                    dtDiskInfo.Rows.Add(new object[] { drive["Model"], drive["Description"], name, drive["SerialNumber"] });
                    // The grid is rebound on each pass; with no drives it is never bound, and the
                    // column sizing below never runs.
                    dgvDiskInfo.DataSource = dtDiskInfo;

                    dgvDiskInfo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                    // Column index 3 is Serial Number, which takes the leftover width; it exists
                    // only once the DataSource above is set.
                    dgvDiskInfo.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    drive.Dispose();
                }
            }
            catch (ManagementException f)
            {
                MessageBox.Show("An error occurred while querying for WMI data: " + f.Message);
            }
        }

        private void btnClipboard_Click(object sender, EventArgs e)
        {
            CopyDataGridViewToClipboard(dgvDiskInfo, true, false);
        }

        private void CopyDataGridViewToClipboard(DataGridView dgv, bool includeHeaders = true, bool allRows = false)
        {
            try
            {
                string content = "";

                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (row.Selected || allRows)
                    {
                        foreach (DataGridViewColumn column in dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex))
                        {
                            // A null cell writes nothing but still gets its tab, which keeps later
                            // fields in position.
                            if (row.Cells[column.Index].Value != null)
                                content += column.HeaderText + ": " + row.Cells[column.Index].Value.ToString();

                            // Move to the next column...
                            content += "\t";
                        }
                        //  Remove the last tab char...
                        content = content.Substring(0, content.Length - 1);
                        content += Environment.NewLine;
                    }
                }

                // With no row selected, content stays empty, which SetText rejects, so the catch
                // below shows the failure message.
                Clipboard.SetText(content);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to copy content to clipboard. " + ex.Message);
            }
        }
    }
}
