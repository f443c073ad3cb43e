/*
 * Takes per-interface byte counters from the operating system. GetInterfacesStats lists every
 * network interface and copies its name and its received and sent byte totals into one
 * InterfaceStats each, in the order the system lists them. StatsSlice pairs such an array with a
 * slice number, and Program prints the slices it gets from a sampler.
 */
using System.Net.NetworkInformation;

namespace Ixledor.NAT
{
    internal static class DispatchControl
    {
        internal sealed class InterfaceStats
        {
            public string name;

            public long bytesReceived;

            public long bytesSent;
        }

        internal sealed class StatsSlice
        {
            public int sliceTime;

            public InterfaceStats[] stats;
        }

        /// <summary>
        /// Reads the byte counters of every network interface from the operating system.
        /// </summary>
        public static InterfaceStats[] GetInterfacesStats()
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            InterfaceStats[] result = new InterfaceStats[interfaces.Length];
            for (int i = 0; i < interfaces.Length; i++)
            {
                IPInterfaceStatistics statistics = interfaces[i].GetIPStatistics();
                result[i] = new InterfaceStats();
                result[i].name = interfaces[i].Name;
                // These are running totals as the operating system keeps them, not differences
                // between two samples.
                result[i].bytesReceived = statistics.BytesReceived;
                result[i].bytesSent = statistics.BytesSent;
            }
            return result;
        }
    }
}
