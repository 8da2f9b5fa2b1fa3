using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace SOLVONIX
{
    /// <summary>
    /// Runs each started job on its own thread, at most maxThreads at once, and keeps the jobs'
    /// results in the order they finish.
    /// </summary>
    public class SimpleThreadPool
    {
        private readonly int maxThreads;
        private readonly object sync = new object();
        private readonly List<object> results = new List<object>();
        private int running;
        private Exception error;

        public SimpleThreadPool(int maxThreads)
        {
            this.maxThreads = maxThreads;
        }

        /// <summary>
        /// Results of the jobs finished so far
        /// </summary>
        public IEnumerable<object> allResults
        {
            get { lock (sync) return results.ToList(); }
        }

        /// <summary>
        /// Blocks until fewer than maxThreads jobs are running
        /// </summary>
        public void WaitForAviability()
        {
            lock (sync)
            {
                while (running >= maxThreads) Monitor.Wait(sync);
            }
        }

        public void StartNew(Func<object, object> job, object param)
        {
            lock (sync) running++;
            var thread = new Thread(() =>
            {
                try
                {
                    var result = job(param);
                    lock (sync) results.Add(result);
                }
                catch (Exception e)
                {
                    lock (sync) error = error ?? e;
                }
                finally
                {
                    lock (sync)
                    {
                        running--;
                        Monitor.PulseAll(sync);
                    }
                }
            }) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Waits at most millisecondsTimeout in all for the running jobs; the first job that
        /// failed has its exception rethrown here.
        /// </summary>
        public void Join(int millisecondsTimeout)
        {
            var until = DateTime.Now.AddMilliseconds(millisecondsTimeout);
            lock (sync)
            {
                while (running > 0 && DateTime.Now < until)
                {
                    Monitor.Wait(sync, until - DateTime.Now);
                }
                if (error != null)
                {
                    ExceptionDispatchInfo.Capture(error).Throw();
                }
            }
        }
    }
}
