/*
 * Locks a caller-given object for a scope. The constructor waits up to the timeout to enter the
 * object's monitor, and throws TimeoutException naming the lock if it cannot. Dispose releases the
 * monitor, so a using block pairs entry with exit.
 */
using System;
using System.Threading;

namespace Ixledor.Library.Threading
{
    /// <summary>
    /// Holds an object's monitor from construction until Dispose.
    /// </summary>
    internal sealed class SmartLock : IDisposable
    {
        private readonly object lockObject;

        public SmartLock(string name, object lockObject, int timeoutMilliseconds)
        {
            if (!Monitor.TryEnter(lockObject, timeoutMilliseconds))
            {
                throw new TimeoutException("Timed out after " + timeoutMilliseconds + " ms waiting for lock " + name);
            }
            this.lockObject = lockObject;
        }

        public void Dispose()
        {
            // This must run on the thread that entered the monitor; otherwise Monitor.Exit throws
            // SynchronizationLockException.
            Monitor.Exit(lockObject);
        }
    }
}
