/*
 * Reads order files from an FTP directory and uploads a product catalog, using a SOLVONIX.FTP
 * client built from the connection settings in Context. GetOrderList lists the root directory,
 * caches the names and returns one item per .xml file, with the item's id set to the string form
 * of the name's hash code. GetOrder and MarkOrderProcessed take that id back as a number and look
 * up the matching name in the cached listing. They then either download and deserialize the file,
 * or move it into the processed directory. The cache is filled on first use and is replaced only
 * by GetOrderList.
 */
using Broker.BrokerTypes;
using FTPClient.Types;
using SOLVONIX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FTPClient.FTP
{
    public class FTPClient : IDisposable
    {
        private SOLVONIX.FTP client;
        private Context context;
        /// <summary>
        /// Null until the first listing; while it is null, the next read of ftp_file_names lists
        /// the root directory.
        /// </summary>
        private List<string> _ftp_file_names = null;

        private List<string> ftp_file_names
        {
            get
            {
                if(_ftp_file_names == null)
                {
                    // The listing is cached and refreshed by GetOrderList, so files added since
                    // the last listing cannot be found by GetOrder or MarkOrderProcessed.
                    _ftp_file_names = client.ListDirectory(context.root_dir).ToList();
                }
                return _ftp_file_names;
            }
        }

        public FTPClient(Context context)
        {
            this.context = context;
            client = new SOLVONIX.FTP(context.host, context.user, context.password, context.port, context.passive_mode);
        }

        /// <summary>
        /// Lists both the root and processed directories and discards the results, so any exception
        /// the client raises for either directory reaches the caller.
        /// </summary>
        public void Test()
        {
            client.ListDirectory(context.root_dir);
            client.ListDirectory(context.processed_dir);
        }

        /// <summary>
        /// A limit of zero or less returns every .xml name, while a positive limit stops after that
        /// many matches. For example, limit 2 over a.xml, b.txt, c.xml, d.xml yields a.xml and
        /// c.xml. The extension test ignores case.
        /// </summary>
        public List<OrderListItem> GetOrderList(int limit)
        {
            var data = new List<OrderListItem>();

            string[] files = client.ListDirectory(context.root_dir);
            // Replaces the cache with the full listing, non-XML names included, so later lookups
            // by id search the names that produced these ids.
            _ftp_file_names = files.ToList();
            int count = 0;
            foreach (var f in files)
            {
                if (f.ToLower().EndsWith(".xml"))
                {
                    // The date is the time of this call, not a property of the file.
                    data.Add(new OrderListItem()
                    {
                        id = f.GetHashCode().ToString(),
                        customer_name = f,
                        date = DateTime.Now,
                        imported = false,
                        document = "",
                        notes = "",
                    });
                    count++;
                    if (count == limit && limit > 0) break;
                }
            }

            return data;
        }

        public DOKUMENT GetOrder(long order_id)
        {
            var data = new DOKUMENT();
            // order_id is compared with each cached name's hash code. SingleOrDefault throws
            // InvalidOperationException if two cached names share that hash.
            var file = ftp_file_names.Where(f => f.GetHashCode() == order_id).SingleOrDefault();
            if (file == null) throw new KeyNotFoundException(String.Format("Brak zamówienia o ID '{0}'", order_id));
            string temp_dir = Path.GetFullPath(Path.GetTempPath());
            string temp_file = Path.GetFullPath(Path.Combine(temp_dir, file));
            // Rejects a name that resolves outside the temp folder, such as one containing ..\, or
            // one that resolves to the folder itself. This check runs before anything is
            // downloaded.
            if (!temp_file.StartsWith(temp_dir, StringComparison.OrdinalIgnoreCase) || temp_file.Length == temp_dir.Length)
                throw new InvalidDataException(String.Format("Nieprawidłowa nazwa pliku zamówienia '{0}'", file));
            client.Download(SOLVONIX.FTP.CombinePath(context.root_dir, file), temp_file);
            string contents = File.ReadAllText(temp_file);
            data = XmlHelper.Deserialize<DOKUMENT>(contents);
            data.FILE = file;
            File.Delete(temp_file);

            return data;
        }

        public void MarkOrderProcessed(long order_id)
        {
            var file = ftp_file_names.Where(f => f.GetHashCode() == order_id).SingleOrDefault();
            if (file == null) throw new KeyNotFoundException(String.Format("Brak zamówienia o ID '{0}'", order_id));
            // Moves the file from root_dir to the same name in processed_dir. The cache is not
            // updated, so the name can still be found until the next GetOrderList.
            client.Rename(SOLVONIX.FTP.CombinePath(context.root_dir, file), SOLVONIX.FTP.CombinePath(context.processed_dir, file));
        }

        /// <summary>
        /// Writes the XML to a temp file and uploads it as products.xml, a path that is not
        /// combined with root_dir. The temp file is deleted in the finally block whatever the
        /// outcome, and a failed delete is ignored.
        /// </summary>
        public void CreateProducts(IEnumerable<Product> products) {
            string path = "products.xml";
            string temp_file = Path.GetTempFileName();
            try
            {
                var xml = XmlHelper.Serialize(products);
                File.WriteAllText(temp_file, xml);
                client.Upload(path, temp_file);
            } catch (Exception ex)
            {
                throw ex;
            } finally
            {
                try
                {
                    File.Delete(temp_file);
                }
                catch { }
            }


        }

        public void Dispose()
        {
            
        }

    }
}
