/*
 * Prints interface traffic once a second. It sets up basic log4net console logging, then loops
 * forever: it sleeps a second, asks the shared sampler for slices newer than the last one printed,
 * and prints each interface's totals.
 */
using System;
using System.Threading;
using Ixledor.NAT;
using log4net.Config;

internal static class Program
{
    private static void Main()
    {
        BasicConfigurator.Configure();
        InterfaceStatsSampler sampler = InterfaceStatsSampler.Instance();
        int lastTime = 0;
        while (true)
        {
            Thread.Sleep(1000);
            foreach (DispatchControl.StatsSlice slice in sampler.GetSlices(lastTime))
            {
                Console.WriteLine("slice " + slice.sliceTime);
                foreach (DispatchControl.InterfaceStats stats in slice.stats)
                {
                    Console.WriteLine("  " + stats.name + ": received " + stats.bytesReceived + " bytes, sent " + stats.bytesSent + " bytes");
                }
                // Passing the last printed slice's time on the next call asks only for later
                // slices, so no slice is printed twice.
                lastTime = slice.sliceTime;
            }
        }
    }
}
