// Stand-in for System.Management (WMI), built into the program off Windows only, where WMI does
// not run. It answers the one query that DriveInfo makes, Win32_DiskDrive, from Linux's sysfs:
// the disks are the entries of <SYSFS_ROOT>/block (SYSFS_ROOT defaults to /sys) that have a
// "device" folder. It holds no native handles, so its Dispose methods have nothing to release.
using System.Collections;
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

    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        /// <summary>
        /// A name that is not in the table throws KeyNotFoundException here, where
        /// System.Management throws ManagementException.
        /// </summary>
        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly ManagementObject[] objects;

        internal ManagementObjectCollection(ManagementObject[] objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string scope;
        private readonly string query;

        public ManagementObjectSearcher(string scope, string query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            // Only this exact scope and query text are answered, while WMI itself takes other
            // namespaces and WQL queries.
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

            // Name numbers disks by sorted sysfs order, and Description is fixed, unlike WMI's own
            // values.
            return new ManagementObjectCollection(disks.Select((disk, n) => new ManagementObject(new Dictionary<string, object>
            {
                { "Name", @"\\.\PHYSICALDRIVE" + n },
                { "Model", ReadTrimmed(disk, "device/model") },
                { "Description", "Disk drive" },
                { "SerialNumber", ReadTrimmed(disk, "device/serial") ?? ReadTrimmed(disk, "serial") },
            })).ToArray());
        }

        public void Dispose()
        {
        }

        private static string ReadTrimmed(string disk, string file)
        {
            string path = Path.Combine(disk, file);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }
    }
}
