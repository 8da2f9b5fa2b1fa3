/*
 * Updates the remote broker of one store platform by pushing the files of the newest release
 * archive to it. For the Magento platform, the Load handler first probes the broker's API version
 * in the background and may rewrite platform_name. Clicking the update button starts a
 * BackgroundWorker that runs DoWork. DoWork reads the version list, picks the entry for
 * platform_name, downloads and unpacks the zip, uploads the files through the broker proxy, and
 * then re-checks the reported version. On success the completion handler shows the installed
 * version and closes with OK. On failure OnError fires and a message box appears from the worker,
 * and the dialog stays open.
 */
using Broker;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using LorbeTor.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;

namespace LorbeTor
{
    public partial class UpgradeBrokerForm : Form
    {
        /// <summary>
        /// One entry of the JSON array from the version list. Its platform is matched against
        /// platform_name, and its url must end in .zip to be used.
        /// </summary>
        private class update_item
        {
            public string platform { get; set; }

            public string version { get; set; }

            public string url { get; set; }
        }

        private readonly StorePlatform storePlatform;
        private readonly BusyIndicator busy;
        /// <summary>
        /// Selects the update entry. It starts as the enum member's name and can be replaced by
        /// "Magento2" in the constructor or by the load-time probe.
        /// </summary>
        private string platform_name;

        /// <summary>
        /// Raised on the worker thread, before the error box is shown, with the exception thrown by
        /// DoWork.
        /// </summary>
        public event EventHandler<Exception> OnError;

        public UpgradeBrokerForm( StorePlatform storePlatform )
        {
            InitializeComponent();
            this.storePlatform = storePlatform;
            this.platform_name = storePlatform.ToString( "F" );
            // The comparison ignores case. For example, StorePlatform.Magento formats as
            // "Magento", which becomes "Magento2", so the version list entry with that name is the
            // one matched.
            if( string.Compare( platform_name, "Magento", ignoreCase: true ) == 0 )
            {
                this.platform_name = "Magento2";
            }
            // Before and After are always called in pairs around each background run, so the
            // progress bar reflects work in progress.
            busy = new BusyIndicator( this, progressBar1 );
        }

        private void button1_Click( object sender, EventArgs e )
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// A fresh worker is created on each click. busy.Before runs here, and the matching
        /// busy.After runs in worker_RunWorkerCompleted.
        /// </summary>
        private void button2_Click( object sender, EventArgs e )
        {
            busy.Before();
            var worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// e.Result holds an update_item on success or an Exception on failure. The as-cast turns
        /// the failure case into null, so the dialog stays open and only the busy state is cleared.
        /// </summary>
        void worker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            busy.After();
            var item = e.Result as update_item;
            if( item != null )
            {
                MsgBox.Show( this, "Aktualizacja wykonana pomyślnie, zainstalowano wersję " + item.version, null, MessageBoxIcon.Information, MessageBoxButtons.OK );
                this.RunOnUiThread( () =>
                {
                    DialogResult = DialogResult.OK;
                    Close();
                } );
            }
        }

        /// <summary>
        /// Every exception is caught here, so the worker never ends faulted. The exception object
        /// itself becomes the result, which the completion handler ignores.
        /// </summary>
        void worker_DoWork( object sender, DoWorkEventArgs e )
        {
            try
            {
                e.Result = DoWork();
            }
            catch( Exception ex )
            {
                e.Result = ex;
                OnError?.Invoke( this, ex );
                MsgBox.Show( this, ex.Message, "Błąd", MessageBoxIcon.Error, MessageBoxButtons.OK );
            }
        }

        /// <summary>
        /// Blocks on .Result, which is acceptable because it runs on the worker thread. The
        /// 15-second timeout covers the whole request. An empty or whitespace body yields an empty
        /// sequence, and a literal JSON null yields null, which DoWork's null-conditional absorbs.
        /// </summary>
        private IEnumerable<update_item> GetUpdates()
        {
            var handler = new HttpClientHandler();
            handler.AllowAutoRedirect = true;
            
            using( var client = new HttpClient( handler ) )
            {
                client.Timeout = TimeSpan.FromSeconds( 15 );
                var content = client.GetStringAsync( Resources.CurrentBrokerVersionsUrl ).Result;
                if( string.IsNullOrWhiteSpace( content ) )
                {
                    return Enumerable.Empty< update_item >();
                }
                return JsonConvert.DeserializeObject< update_item[] >( content );
            }
        }

        /// <summary>
        /// The whole response is buffered in memory and then written in one step, overwriting path.
        /// The 30-second timeout includes reading the body.
        /// </summary>
        private void DownloadFile( string url, string path )
        {
            var handler = new HttpClientHandler();
            handler.AllowAutoRedirect = true;

            using( var client = new HttpClient( handler ) )
            {
                client.Timeout = TimeSpan.FromSeconds( 30 );
                var fileData = client.GetByteArrayAsync( url ).Result;
                File.WriteAllBytes( path, fileData );
            }
        }
        
        /// <summary>
        /// The steps run in a fixed order: select the entry, name and download the zip, unpack it
        /// to a unique temp folder, strip the protected files, upload, then verify. Any step can
        /// throw, and the message of whatever it throws is what the user sees.
        /// </summary>
        private update_item DoWork()
        {
            var updates = GetUpdates();
            // The first matching entry in the server's list order wins.
            var update = updates?.Where( IsMatchingUpdate ).FirstOrDefault();
            if( update == null || string.IsNullOrEmpty( update.url ) || update.url?.EndsWith( ".zip", StringComparison.OrdinalIgnoreCase ) != true )
            {
                throw new Exception( "Nie można znaleźć informacji o najnowszej wersji brokera dla platformy '" + platform_name + "'" );
            }

            string zipFilename = null;
            // For an absolute URL, the name comes from LocalPath, so a path of /dl/broker.zip
            // gives broker.zip with escapes decoded. Otherwise the raw string is split as a file
            // path.
            if( Uri.IsWellFormedUriString( update.url, UriKind.Absolute ) == true )
            {
                try
                {
                    var src_uri = new Uri( update.url );
                    zipFilename = Path.GetFileName( src_uri.LocalPath );
                }
                catch
                {
                    zipFilename = Path.GetFileName( update.url );
                }
            }
            else
            {
                zipFilename = Path.GetFileName( update.url );
            }

            if( string.IsNullOrWhiteSpace( zipFilename ) == true )
            {
                throw new Exception( "Nie można określić nazwy pliku archiwum brokera" );
            }

            // The archive is stored beside the executing assembly, and any earlier file with the
            // same name is removed first.
            zipFilename = Path.Combine( Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ), zipFilename );

            if( File.Exists( zipFilename ) == true )
            {
                File.Delete( zipFilename );
            }

            try
            {
                DownloadFile( update.url, zipFilename );
            }
            catch( Exception ex )
            {
                throw new Exception( "Nie można pobrać archiwum brokera z adresu '" + update.url + "': " + ex.Message, ex );
            }

            if( File.Exists( zipFilename ) == false )
            {
                throw new Exception( "Archiwum brokera nie istnieje: '" + zipFilename + "'" );
            }

            // A new Guid per run keeps concurrent or repeated updates from sharing an extraction
            // folder.
            string ucDir = Path.Combine( Path.GetTempPath(), string.Format( "Integratory-{0}", Guid.NewGuid() ) );
            if( Directory.Exists( ucDir ) == true )
            {
                throw new Exception( "Błąd tworzenia nazwy katalogu tymczasowego" );
            }

            Directory.CreateDirectory( ucDir );
            ZipFile.ExtractToDirectory( zipFilename, ucDir );

            // If the archive has this top-level folder, only its contents are uploaded. Otherwise
            // the whole extraction root is uploaded.
            string extractedTargetsRootDir = Path.Combine( ucDir, "SolvonixSubSync" );
            if( Directory.Exists( extractedTargetsRootDir ) == false )
            {
                // stary pakiet - plikami jest cała struktura katalogów znajdujących się na route
                extractedTargetsRootDir = ucDir;
            }

            // Secrets.php i .htaccess powinny pozostać niezmienione przez całe życie brokera
            var filesToRemove = new[] { "Secrets.php", ".htaccess" };
            foreach( var fileToRemove in filesToRemove )
            {
                var filePath = Path.Combine( extractedTargetsRootDir, fileToRemove );
                if( File.Exists( filePath ) == true )
                {
                    File.Delete( filePath );
                }
            }

            using( var client = BrokerProxy.BrokerProxyFactory( storePlatform ) )
            {
                // The lazy enumeration is fully consumed into filesToUpgrade before the temporary
                // directory is deleted below. Directory entries are skipped.
                var allExtractedFiles = Directory.EnumerateFileSystemEntries( extractedTargetsRootDir, "*.*", SearchOption.AllDirectories );
                var filesToUpgrade = new List< UpgradeBrokerCommandItem >();
                foreach( var file in allExtractedFiles )
                {
                    if( Directory.Exists( file ) == false ) // wysyłamy tylko pliki
                    {
                        filesToUpgrade.Add( new UpgradeBrokerCommandItem( file, extractedTargetsRootDir ) );
                    }
                }

                Directory.Delete( ucDir, true );

                client.UpgradeBrokerCommand( filesToUpgrade );

                // CheckBrokerVersion returns true while the broker still reports a version below
                // the target. For example, reported 1.4 against target 1.5 gives true, so the
                // upload is treated as having had no effect.
                Version current_version, expected_version;
                // First step verification - if the broker after update returns old version number then perhaps it's not possible to update broker from the API
                if( CheckBrokerVersion( storePlatform, out current_version, out expected_version ) == true )
                {
                    throw new Exception( "Aktualizacja została przesłana, ale serwer odpowiada nieaktualnym numerem wersji. Prawdopodobnie żadne pliki nie zostały nadpisane. Należy zaktualizować broker ręcznie. Szczegóły w instrukcji obsługi." );
                }

                return update;
            }
        }

        /// <summary>
        /// Only the Magento platform needs the API probe. Other platforms keep the name set in the
        /// constructor.
        /// </summary>
        private void UpgradeBrokerForm_Load( object sender, EventArgs e )
        {
            if( storePlatform == StorePlatform.Magento )
            {
                // Checking the broker API version
                var worker = new BackgroundWorker();
                worker.DoWork += DetectBrokerVersionInBackground;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted2;
                busy.Before();
                worker.RunWorkerAsync();
            }
        }

        void worker_RunWorkerCompleted2( object sender, RunWorkerCompletedEventArgs e )
        {
            busy.After();
        }

        /// <summary>
        /// An ApiVersion starting with "2." selects "Magento2". Any error is shown as an
        /// informational box, and the current name is kept.
        /// </summary>
        void DetectBrokerVersionInBackground( object sender, DoWorkEventArgs e )
        {
            try
            {
                using( var client = BrokerProxy.BrokerProxyFactory( storePlatform ) )
                {
                    var result = client.TestCommand();
                    if( result?.ApiVersion?.StartsWith( "2." ) == true )
                    {
                        this.platform_name = "Magento2";
                    }
                }
            }
            catch( Exception ex )
            {
                MsgBox.Show( this, ex.Message, "Błąd", MessageBoxIcon.Information, MessageBoxButtons.OK );
            }
        }

        /// <summary>
        /// The comparison ignores case and uses the current culture. A null platform never matches
        /// a non-null name.
        /// </summary>
        private bool IsMatchingUpdate( update_item item )
        {
            return string.Compare( item.platform, platform_name, true ) == 0;
        }

        /// <summary>
        /// Returns true only when a target exists and the broker's first version token is lower
        /// than it. Without a target, no broker call is made and both outputs stay null. For
        /// example, ApiVersion "2.0.5 build" gives the token "2.0.5", which is compared with
        /// Magento2's target when the version starts with "2.". Unparsable tokens make new Version
        /// throw.
        /// </summary>
        public static bool CheckBrokerVersion( StorePlatform storePlatform, out Version current_version, out Version expected_version )
        {
            // Newest version of broker
            string targetVersion = Broker.TargetVersions.GetForPlatform( storePlatform.ToString( "F" ) );

            current_version = null;
            expected_version = null;

            if( string.IsNullOrEmpty( targetVersion ) == false )
            {
                using( var client = BrokerProxy.BrokerProxyFactory( storePlatform ) )
                {
                    var result = client.TestCommand();

                    var broker_version = result.ApiVersion.Split( new[] { ' ', '\n' } ).FirstOrDefault()?.Trim();
                    
                    if( storePlatform == StorePlatform.Magento && result != null && result.ApiVersion?.StartsWith( "2." ) == true )
                    {
                        targetVersion = Broker.TargetVersions.GetForPlatform( "Magento2" );
                    }

                    if( string.IsNullOrEmpty( broker_version ) == false )
                    {
                        current_version = new Version( broker_version );
                        expected_version = new Version( targetVersion );
                        if( current_version.CompareTo( expected_version ) < 0 )
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}
