using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace DRAVOTRO.API
{
    /// <summary>本机信息: the identity of this machine, from what the system offers.</summary>
    public class PCInfo
    {
        /// <summary>The MAC address of the first network card that has one, as AA:BB:CC:DD:EE:FF.</summary>
        public string GetWKID()
        {
            byte[] mac = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().GetAddressBytes())
                .FirstOrDefault(b => b.Length == 6) ?? new byte[6];
            return string.Join(":", mac.Select(b => b.ToString("X2")));
        }

        /// <summary>The processor's serial or, where it has none, its model, from /proc/cpuinfo.</summary>
        public string GetCPUNumber()
        {
            string[] lines = File.Exists("/proc/cpuinfo") ? File.ReadAllLines("/proc/cpuinfo") : new string[0];
            string line = lines.FirstOrDefault(l => l.StartsWith("Serial")) ?? lines.FirstOrDefault(l => l.StartsWith("model name")) ?? ":";
            return line.Substring(line.IndexOf(':') + 1).Trim();
        }

        /// <summary>The board's identity from /sys/class/dmi, empty where it can't be read.</summary>
        public string GetBIOSNumber()
        {
            foreach (string f in new[] { "/sys/class/dmi/id/product_uuid", "/sys/class/dmi/id/board_serial" })
            {
                try { return File.ReadAllText(f).Trim(); }
                catch (System.Exception) { }
            }
            return "";
        }
    }
}
