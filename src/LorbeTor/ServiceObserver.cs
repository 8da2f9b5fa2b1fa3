/*
 * Watches the system process list by polling, and raises start and stop events for a product's
 * service process and for its sync program when that program runs under another user account.
 * RunServiceObserver picks the product from the running executable's file name. It also records
 * the owner of the current process and starts a background thread running Run. Run keeps a
 * dictionary of tracked process IDs across its iterations, so that each start event fires once per
 * ID and vanished IDs can be found. Dispose detaches all handlers and signals the loop to end.
 */
namespace LorbeTor
{
   using System;
   using System.Diagnostics;
   using System.Linq;
   using System.Threading;
   using LorbeTor.Helpers;
   using System.IO;
   using System.Collections.Generic;

   /// <summary>
    /// Zdarzenie dla obserwatora uruchomienia serwisu
    /// </summary>
   public class ServiceObserver : IDisposable
   {
      /// <summary>
      /// Obserwator uruchomienia serwisu
      /// </summary>
      public event EventHandler<long> ServiceRunning;
      /// <summary>
      /// Obserwator zatrzymania serwisu
      /// </summary>
      public event EventHandler<long> ServiceStopped;
      /// <summary>
      /// Obserwator uruchomienia procesu od synchronizacji
      /// </summary>
      public event EventHandler<long> SyncProcessRunning;

      /// <summary>
      /// Obserwator zakończenia procesu od synchronizacji
      /// </summary>
      public event EventHandler<long> SyncProcessStopped;

      private Thread thread;
      private bool endThread;
      private Products product;
      /// <summary>
      /// Tracked process IDs, each mapped to the process name seen when it was added; service and
      /// sync processes share this map, and the stop checks tell them apart by that stored name.
      /// </summary>
      private Dictionary<long, string> runSyncProcess;
      /// <summary>
      /// Owner of this process; sync processes owned by the same user name are not reported.
      /// </summary>
      private string currentUser;

      /// <summary>
      /// Produkty sześci
      /// </summary>
      private enum Products
      {
         /// <summary>
         /// Subiekt
         /// </summary>
         SubSync,
         /// <summary>
         /// WfMag
         /// </summary>
         WfSync,
         /// <summary>
         /// Optima
         /// </summary>
         OpSync,
         /// <summary>
         /// Symfonia
         /// </summary>
         SymSyncPro,
      }

      /// <summary>
      /// Uruchomienie obserwatora
      /// </summary>
      public void RunServiceObserver()
      {
         this.product = this.GetProduct();
         this.runSyncProcess = new Dictionary<long, string>();
         this.currentUser = this.GetRunningUser(Process.GetCurrentProcess().Id);

         // Must come after the three assignments above, since Run reads the product, the
         // dictionary and the user.
         this.thread = new Thread(() => this.Run());
         this.thread.Start();
      }
      /// <summary>
      /// Pause between polls in milliseconds, so events lag by up to five seconds.
      /// </summary>
      static int sleepSpan = 5000;
      private void Run()
      {
         // The F format yields the enum member name, e.g. WfSync gives "WfSyncService" and
         // "WfSync"; for SubSync the sync executable name is replaced by SubSync2.
         string processName = $"{this.product:F}Service";
         string syncProcessName = $"{this.product:F}";
         if (this.product == Products.SubSync)
             syncProcessName = "SubSync2";
         while (!this.endThread)
         {
            var processes = Process.GetProcesses();
            foreach (var process in processes)
            {
               // Names compare case-insensitively; the ContainsKey check keeps the start event to
               // one per process ID for as long as that ID stays tracked.
               if (string.Compare(process.ProcessName, syncProcessName, true) == 0
                  && string.Compare(this.GetRunningUser(process.Id), this.currentUser, true) != 0
                  && !this.runSyncProcess.ContainsKey(process.Id))
               {
                  this.runSyncProcess.Add(process.Id, process.ProcessName);
                  this.SyncProcessRunning?.Invoke(this, process.Id);
               }

               if (string.Compare(process.ProcessName, processName, true) == 0
                  && !this.runSyncProcess.ContainsKey(process.Id))
               {
                  this.runSyncProcess.Add(process.Id, process.ProcessName);
                  this.ServiceRunning?.Invoke(this, process.Id);
               }
            }

            // Tracked IDs stored under the sync name, matched exactly and case-sensitively on the
            // stored name, that are missing from this poll's snapshot; the next line does the same
            // for the service name.
            long[] stoped = this.runSyncProcess.Where(r => r.Value == syncProcessName).Select(_ => _.Key).Except(processes.Select(_ => (long)_.Id)).ToArray();
            long[] stopedSync = this.runSyncProcess.Where(_ => _.Value == processName).Select(_ => _.Key).Except(processes.Select(_ => (long)_.Id)).ToArray();
            foreach (var process in stoped)
            {
               this.runSyncProcess.Remove(process);
               this.SyncProcessStopped?.Invoke(this, process);
            }

            foreach (var process in stopedSync)
            {
               this.runSyncProcess.Remove(process);
               this.ServiceStopped?.Invoke(this, process);
            }


            Thread.Sleep(sleepSpan);
         }

         // Clears the flag so that a thread started by a later RunServiceObserver call is not
         // stopped at once.
         this.endThread = false;
      }

      private string GetRunningUser(long id)
      {
         var objMgmt = new System.Management.ManagementObjectSearcher("Select * From Win32_Process Where ProcessID = " + id);
         foreach (System.Management.ManagementObject objOutput in objMgmt.Get())
         {
            var argList = new string[] { string.Empty, string.Empty };
            // GetOwner fills the array with the user name, then the domain, and returns 0 on
            // success; only the user name is kept, so same-named users from different domains
            // compare equal.
            var returnVal = System.Convert.ToInt32(objOutput.InvokeMethod("GetOwner", argList));
            if (returnVal == 0)
               return argList[0];
         }

         // Also reached when no process matched the ID or no owner could be read.
         return string.Empty;
      }

      /// <summary>
      /// Uzyskanie informacji o produkcie uruchamiającym się w procesie
      /// </summary>
      /// <remarks>
      /// Na podstawie nazwy pliku wykonywalnego identyfikuje produkt
      /// </remarks>
      private Products GetProduct()
      {
         string assemblyName = Path.GetFileNameWithoutExtension(ApplicationHelper.GetAssemblyLocation());
         if(string.Compare(assemblyName, "SubSync2", StringComparison.CurrentCultureIgnoreCase) == 0)
            return Products.SubSync;

         // Any other file name must equal an enum member name exactly; otherwise
         // RunServiceObserver throws before starting the thread.
         if(!Enum.TryParse(assemblyName, out Products product))
            throw new Exception($"Nie udało się zidentyfikować produktu: '{assemblyName}'");

         return product;
      }

      /// <summary>
      /// Zwalnianie sygnałów zdarzeń
      /// </summary>
      public void Dispose()
      {
         this.ServiceRunning = null;
         this.ServiceStopped = null;
         this.SyncProcessRunning = null;
         this.SyncProcessStopped = null;
         // Only signals the loop, which ends after its current sleep; the thread is not awaited.
         this.endThread = true;
      }
   }
}
