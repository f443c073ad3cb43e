/*
 * Keeps a rolling history of interface statistics for callers to poll. A lazily created singleton
 * starts a background thread. About once a second, that thread reads
 * DispatchControl.GetInterfacesStats and appends the result as a slice stamped with an increasing
 * sequence number. Slices beyond the newest 120 are dropped. The thread and GetSlices share the
 * static list and counter, and both lock on the list itself. GetSlices returns either the newest N
 * slices or everything after a sequence number the caller saw before.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ixledor.Library.Threading;
using Ixledor.NAT;
using log4net;

internal sealed class InterfaceStatsSampler
{
    private static List<DispatchControl.StatsSlice> myStats;

    private static int currentIndex;

    private AutoResetEvent myET;

    private bool myRun;

    /// <summary>
    /// Resets the shared static counter and list, so it must run only once; Instance creates it
    /// only while holding lockThreadObject.
    /// </summary>
    private InterfaceStatsSampler()
    {
        currentIndex = 0;
        myStats = new List<DispatchControl.StatsSlice>();
        myRun = true;
        myET = new AutoResetEvent(false);
        new Thread(new ThreadStart(run))
        {
            IsBackground = true,
            Name = "IxledorStatsService"
        }.Start();
    }

    /// <summary>
    /// Cap on retained slices; at one sample per second this keeps roughly the last two minutes.
    /// </summary>
    private static uint myMaxSlices = 120u;

    protected static readonly ILog log = LogManager.GetLogger(typeof(InterfaceStatsSampler));

    private static InterfaceStatsSampler myInstance = null;

    private static object lockThreadObject = new object();

    public static InterfaceStatsSampler Instance()
    {
        using (new SmartLock("StatsService.CreateService", lockThreadObject, 5000))
        {
            if (myInstance == null)
            {
                myInstance = new InterfaceStatsSampler();
            }
        }
        return myInstance;
    }

    ~InterfaceStatsSampler()
    {
        // Clears the run flag and signals the event so the sampling thread wakes from its
        // one-second wait and leaves its loop.
        myRun = false;
        myET.Set();
    }

    private void run()
    {
        do
        {
            try
            {
                DispatchControl.InterfaceStats[] interfacesStats = DispatchControl.GetInterfacesStats();
                using (new SmartLock("StatsService.run", myStats, 5000))
                {
                    // Sequence numbers start at 1; on int overflow the counter restarts at 1
                    // instead of going negative, keeping sliceTime positive.
                    currentIndex++;
                    if (currentIndex < 0)
                    {
                        currentIndex = 1;
                    }
                    DispatchControl.StatsSlice statsSlice = new DispatchControl.StatsSlice();
                    statsSlice.sliceTime = currentIndex;
                    statsSlice.stats = interfacesStats;
                    myStats.Add(statsSlice);
                    // Removes from the front so the list stays ordered oldest to newest.
                    while (myStats.Count > myMaxSlices)
                    {
                        myStats.RemoveAt(0);
                    }
                }
            }
            catch (Exception exception)
            {
                // A failed sample is logged and skipped, and the loop keeps running.
                log.Error("Exception in StatsService.run", exception);
            }
            myET.WaitOne(1000);
        }
        while (myRun);
    }

    private double[] calculateAvgArray(List<double> throughputs, int numOfItems)
    {
        // Returns exactly numOfItems values, the last ones in the list, left-padded with zeros
        // when there are fewer, e.g. [1, 2] with 4 gives [0, 0, 1, 2].
        double[] array = new double[numOfItems];
        if (throughputs.Count >= numOfItems)
        {
            throughputs.CopyTo(throughputs.Count - numOfItems, array, 0, numOfItems);
        }
        else
        {
            throughputs.CopyTo(array, numOfItems - throughputs.Count);
        }
        return array;
    }

    internal DispatchControl.StatsSlice[] GetSlices(int sinceTime)
    {
        using (new SmartLock("StatsService.GetStats", myStats, 5000))
        {
            if (myStats.Count == 0)
            {
                return new DispatchControl.StatsSlice[0];
            }
            // A negative argument asks for the newest -sinceTime slices in oldest-first order,
            // e.g. -5 gives the last five, or all of them if fewer exist.
            if (sinceTime < 0)
            {
                List<DispatchControl.StatsSlice> newest = new List<DispatchControl.StatsSlice>();
                for (int i = myStats.Count - 1; i >= 0 && newest.Count < -1 * sinceTime; i--)
                {
                    newest.Insert(0, myStats[i]);
                }
                return newest.ToArray();
            }
            // Zero, or a number outside the stored range (older than the first slice or newer than
            // the last), returns the whole history.
            if (sinceTime == 0 || myStats[0].sliceTime > sinceTime || myStats[myStats.Count - 1].sliceTime < sinceTime)
            {
                return myStats.ToArray();
            }
            // Collects slices newer than sinceTime, walking back from the end, e.g. stored 10..20
            // with sinceTime 17 gives 18, 19, 20. Index 0 is not examined because the range test
            // above already puts its time at or below sinceTime.
            List<DispatchControl.StatsSlice> newer = new List<DispatchControl.StatsSlice>();
            for (int i = myStats.Count - 1; i > 0; i--)
            {
                if (sinceTime >= myStats[i].sliceTime)
                {
                    break;
                }
                newer.Insert(0, myStats[i]);
            }
            return newer.ToArray();
        }
    }
}
