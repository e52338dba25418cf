// Stand-in for System.Management (WMI), built into the program off Windows only, where WMI does
// not run. It answers the one query that DriveInfo makes, Win32_DiskDrive, from Linux's sysfs:
// the disks are the entries of <SYSFS_ROOT>/block (SYSFS_ROOT defaults to /sys) that have a
// "device" folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string scope;
        private readonly string query;

        public ManagementObjectSearcher(string scope, string query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObject[] Get()
        {
            if (scope != @"root\CIMV2")
                throw new ManagementException("Invalid namespace");
            if (query != "SELECT * FROM Win32_DiskDrive")
                throw new ManagementException("Invalid query");

            string block = Path.Combine(Environment.GetEnvironmentVariable("SYSFS_ROOT") ?? "/sys", "block");
            string[] disks;
            try
            {
                disks = Directory.GetDirectories(block).Where(d => Directory.Exists(Path.Combine(d, "device"))).ToArray();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new ManagementException(e.Message);
            }
            Array.Sort(disks, StringComparer.Ordinal);

            return disks.Select((disk, n) => new ManagementObject(new Dictionary<string, object>
            {
                { "Name", @"\\.\PHYSICALDRIVE" + n },
                { "Model", ReadTrimmed(disk, "device/model") },
                { "Description", "Disk drive" },
                { "SerialNumber", ReadTrimmed(disk, "device/serial") ?? ReadTrimmed(disk, "serial") },
            })).ToArray();
        }

        private static string ReadTrimmed(string disk, string file)
        {
            string path = Path.Combine(disk, file);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }
    }
}
