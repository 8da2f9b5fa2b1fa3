/*
 * Runs delegates on a dedicated single-threaded-apartment background thread and defines plain data
 * types for VAT rates, named unit factors, local/remote id pairs, price-list-to-customer-group
 * mappings and store-to-stock mappings. StaThreadRunner passes one job at a time to its thread
 * through a shared field and an AutoResetEvent, and Run blocks until that job completes.
 * StockMappingItem can be rebuilt from a ";;"-separated string.
 */
using Microsoft.Win32;
using LorbeTor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Data;
using System.Threading;
using Broker;
using System.Linq;

namespace SOLVONIX
{
    /// <summary>
    /// Callers and the worker loop share m_workFunction under m_lockWorkFunction, and m_threadReady
    /// wakes the thread once per Run.
    /// </summary>
    public class StaThreadRunner
    {
        private readonly Thread m_thread;
        private readonly AutoResetEvent m_threadReady = new AutoResetEvent(false);
        private readonly object m_lockWorkFunction = new object();
        private readonly object m_lockRun = new object();
        private Action m_workFunction;
        private Exception m_exception;

        public StaThreadRunner()
        {
            m_thread = new Thread(ThreadMainLoop);
            // The apartment state must be set before Start; IsBackground lets the process exit
            // while the thread waits.
            m_thread.SetApartmentState(ApartmentState.STA);
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        private void ThreadMainLoop()
        {
            while (true)
            {
                // Each Set releases exactly one pass, after which the event resets itself.
                m_threadReady.WaitOne();
                Action work;
                lock (m_lockWorkFunction)
                {
                    work = m_workFunction;
                }
                try
                {
                    try
                    {
                        // A null job, as after a signal with no pending work, does nothing.
                        work?.Invoke();
                    }
                    catch (Exception e)
                    {
                        lock (m_lockWorkFunction)
                        {
                            // Stores and logs any exception escaping the job, so the loop keeps
                            // running.
                            m_exception = e;
                            EventLog.Write(e);
                        }
                    }
                }
                finally
                {
                    lock (m_lockWorkFunction)
                    {
                        // Cleared after every pass unless a newer job has already replaced it, so a
                        // stray signal runs nothing instead of repeating the last job.
                        if (m_workFunction == work)
                        {
                            m_workFunction = null;
                        }
                    }
                }

            }
        }

        public Task Run(Action func)
        {
            var def = new TaskCompletionSource<int>();

            // m_lockRun admits one caller at a time, so a second job cannot overwrite
            // m_workFunction before the first finishes; calling Run from inside a job would make
            // the runner thread wait for itself.
            lock (m_lockRun)
            {
                lock (m_lockWorkFunction)
                {
                    m_workFunction = () =>
                    {
                        try
                        {
                            func();
                        }
                        catch (Exception e)
                        {
                            // SetException completes the task first, so the TrySetResult in the
                            // finally block has no effect for a failed job.
                            def.SetException(e);
                            EventLog.Write(e);
                        }
                        finally
                        {
                            def.TrySetResult(1);
                        }
                    };
                }
                m_threadReady.Set();

                // Blocks the caller until the job ends; if func threw, Wait rethrows it wrapped in
                // an AggregateException, so Run throws instead of returning a faulted task.
                def.Task.Wait();
            }
            // The returned task has always completed by this point.
            return def.Task; // dostarczone
        }
    }

    public class StawkaVAT
    {
        /// <summary>
        /// ID w bazie CDN
        /// </summary>
        public int id { get; set; }
        public string guid { get; set; }
        public string symbol { get; set; }
        public string nazwa { get; set; }
        public decimal wartosc { get; set; }
        public bool systemowa { get; set; }

        public override string ToString()
        {
            // Falls back to id when guid is null: id 5 with no guid gives "guid:5;symbol:...".
            return $"guid:{guid ?? id.ToString()};symbol:{symbol};nazwa:{nazwa};wartosc:{wartosc}";
        }
    }

    public class UnitMapping
    {
        public List<Unit> Units { get; set; }
        public UnitMapping()
        {
            Units = new List<Unit>();
        }

        public class Unit
        {
            public string name { get; set; }
            public decimal factor { get; set; }
        }

        public Unit GetByName(string name)
        {
            if (Units!=null)
            {
                // The name match ignores case; it returns the first match, or null when none
                // matches or Units is null.
                return Units.Where(a => String.Compare(a.name, name, true) == 0).FirstOrDefault();
            }
            return null;

        }
    }



    public class LocalRemoteIdPair
    {
        public long local_id { get; set; }
        public long remote_id { get; set; }

        /// <summary>
        /// Leaves both ids at 0.
        /// </summary>
        public LocalRemoteIdPair()
        {

        }

        public LocalRemoteIdPair(long local_id, long remote_id)
        {
            this.local_id = local_id;
            this.remote_id = remote_id;
        }
    }

    public class PriceGroupsMapping
    {
        public List<PriceGroupsMappingItem> PriceMappings { get; set; }
        public PriceGroupsMapping()
        {
            PriceMappings = new List<PriceGroupsMappingItem>();
        }
    }
    public class PriceGroupsMappingItem
    {
        public IdNamePair Price { get; set; } // pkCennik
        public List<IdNamePair> CustomerGroups { get; set; } // pkGrupa

        public PriceGroupsMappingItem()
        {
            CustomerGroups = new List<IdNamePair>();
        }
        public override string ToString()
        {
            // Lists each group as name<id>, so it reads like "P: A<1>,B<2>"; a null Price throws.
            return Price.name + ": " + String.Join(",", CustomerGroups.Select(a => a.name + "<" + a.id + ">"));
        }
    }

    public class StockMappingItem
    {
        private const string Separator = ";;";

        public IdNamePair store { get; set; } // magazyn
        public List<IdNamePair> stocks { get; set; } // stany magazynowe

        /// <summary>
        /// Both members start non-null, so deserialization can assign into store directly.
        /// </summary>
        public StockMappingItem()
        {
            store = new IdNamePair();
            stocks = new List<IdNamePair>();
        }
        public override string ToString()
        {
            return $"{store}: {String.Join(",", stocks)}";
        }
        public static StockMappingItem DeserializeFromString(string text)
        {
            StockMappingItem item = new StockMappingItem();
            try
            {
                // StockMappingItem: 
                // pkMagazyn;;magazyn;;pkStanMag>stan,pkStanMag>stan
                var tmp = text.Split(new[] { ";;" }, StringSplitOptions.None);
                // "1;;Main;;10>Qty,11>Res" gives store 1/Main and stocks 10/Qty and 11/Res; parts
                // after the third are ignored.
                item.store.id = tmp[0];
                item.store.name = tmp[1];
                // Each stock entry takes the text before its first '>' as id and the text after
                // its last '>' as name; an entry without '>' uses the whole text for both.
                item.stocks = tmp[2].Split(',').Select(a => new IdNamePair() { id = a.Split('>').First(), name = a.Split('>').Last() }).ToList();
            }
            catch (Exception e)
            {
                // Null text, or fewer than three parts, fails above and is rethrown with the
                // original exception as the inner exception.
                throw new ArgumentOutOfRangeException($"Deserializacja obiektu {nameof(StockMappingItem)} nie powiodła się. Zawartość otrzymanego string-a nie jest we właściwym formacie. Popraw format i spróbuj ponownie.", e);
            }
            return item;
        }
    }
}

namespace App.Erp.Sync
{
    internal class BuildInfo
    {
        /// <summary>
        /// Parsed with the current culture when the class is first used.
        /// </summary>
        public static DateTime BuildDate = Convert.ToDateTime("2011-05-19");

        public static string Describe()
        {
            // The date text follows the current culture.
            return "Test " + BuildDate;
        }
    }
}
