/*
 * Runs against the live process-wide sampler. It waits up to ten seconds for three slices, then
 * checks that slice numbers run on without gaps and how GetSlices selects slices for zero,
 * negative and positive arguments. A separate test checks that SmartLock times out while another
 * thread holds the same object.
 */
using System;
using System.Linq;
using System.Threading;
using Ixledor.Library.Threading;
using Ixledor.NAT;
using Xunit;

public class SamplerTests
{
    [Fact]
    public void SamplerKeepsSlicesOfEveryInterface()
    {
        InterfaceStatsSampler sampler = InterfaceStatsSampler.Instance();
        // Instance must hand back the same sampler every time.
        Assert.Same(sampler, InterfaceStatsSampler.Instance());
        DateTime deadline = DateTime.Now.AddSeconds(10);
        while (sampler.GetSlices(0).Length < 3 && DateTime.Now < deadline)
        {
            Thread.Sleep(100);
        }
        DispatchControl.StatsSlice[] all = sampler.GetSlices(0);
        Assert.True(all.Length >= 3);
        for (int i = 1; i < all.Length; i++)
        {
            // Slice numbers increase by exactly one from one slice to the next.
            Assert.Equal(all[i - 1].sliceTime + 1, all[i].sliceTime);
        }
        // Expects an interface named lo, the usual loopback name on Linux, so this fails on
        // systems with no interface of that name.
        Assert.Contains(all[0].stats, stats => stats.name == "lo");

        // A negative argument asks for that many of the newest slices, oldest first.
        DispatchControl.StatsSlice[] newest = sampler.GetSlices(-2);
        Assert.Equal(2, newest.Length);
        Assert.Equal(newest[0].sliceTime + 1, newest[1].sliceTime);
        Assert.True(newest[1].sliceTime >= all[all.Length - 1].sliceTime);

        // Asking for more than are kept still starts from the oldest kept slice.
        Assert.Equal(all[0].sliceTime, sampler.GetSlices(-1000)[0].sliceTime);

        // A positive argument returns only slices numbered after it.
        DispatchControl.StatsSlice[] since = sampler.GetSlices(all[0].sliceTime);
        Assert.Equal(all[1].sliceTime, since[0].sliceTime);
        Assert.True(since.All(slice => slice.sliceTime > all[0].sliceTime));
    }

    [Fact]
    public void SmartLockTimesOutWhileAnotherThreadHoldsTheObject()
    {
        object lockObject = new object();
        ManualResetEvent held = new ManualResetEvent(false);
        ManualResetEvent release = new ManualResetEvent(false);
        Thread holder = new Thread(() =>
        {
            using (new SmartLock("holder", lockObject, 1000))
            {
                held.Set();
                release.WaitOne();
            }
        });
        holder.Start();
        // The held event makes sure the other thread owns the monitor before the 50 ms attempt,
        // and the release event keeps it held until that attempt has thrown.
        held.WaitOne();
        TimeoutException exception = Assert.Throws<TimeoutException>(() => new SmartLock("waiter", lockObject, 50));
        Assert.Contains("waiter", exception.Message);
        release.Set();
        holder.Join();
        // Taking the lock again after Join shows that Dispose released the monitor.
        using (new SmartLock("after", lockObject, 1000))
        {
        }
    }
}
