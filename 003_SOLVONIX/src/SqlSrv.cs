using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace SOLVONIX
{
    internal class SqlSrv
    {
        private SqlConnection connection;
        /// <summary>
        /// Applies only to opening the connection, not to command execution.
        /// </summary>
        private static int timeout = 60; //in seconds

        /// <summary>
        /// Values are placed between quotes in the connection string as given; the connection is
        /// opened here, so a failed login throws from the constructor.
        /// </summary>
        public SqlSrv(string server, string db, bool mixed = false, string user = null, string password = null)
        {
            string setcon = "";
            setcon += "server=\"" + server + "\";";
            setcon += "database=\"" + db + "\";";
            setcon += "connection timeout=\"" + timeout + "\";";
            if (!mixed)
            {
                setcon += "Trusted_Connection=\"True\";";
            }
            else
            {
                setcon += "user id=\"" + user + "\";password=\"" + password + "\"";
            }
            connection = new SqlConnection(setcon);
            connection.Open();
        }

        public OrderedDictionary GetRow(string query, bool toString = true)
        {
            // Returns null when the query yields no rows.
            return Query(query,toString).FirstOrDefault();
        }

        public List<OrderedDictionary> Query(string query, bool toString = true)
        {
            List<OrderedDictionary> dics = new List<OrderedDictionary>();
            // A fresh map is made after each row, so every list entry is a separate object.
            OrderedDictionary dic = new OrderedDictionary();
            List<string> coloumnslist = new List<string>();
            int i = 0;
            SqlDataReader reader = null;
            SqlCommand query_st = new SqlCommand(query, connection);
            //Execute the query
            reader = query_st.ExecuteReader();
            // loop throw the result
            if (reader.HasRows == true)
            {
                i = 0;
                while (i < reader.FieldCount)
                {
                    coloumnslist.Add(reader.GetName(i));
                    i += 1;
                }
                while (reader.Read())
                {
                    foreach (string cellName in coloumnslist)
                    {
                        if (toString == true)
                        {
                            // With toString, DBNull becomes an empty string; without it, DBNull is
                            // kept as the value.
                            dic.Add(cellName, reader[cellName].ToString());
                        }
                        else
                        {
                            dic.Add(cellName, reader[cellName]);
                        }
                    }
                    //add the result OrderedDictionary to list of result dict
                    dics.Add(dic);
                    //initilaixe new OrderedDictionary to dmpty format to read the next result
                    dic = new OrderedDictionary();
                }
            }
            //close the reader
            reader.Close();
            return dics;
        }

        /// <summary>
        /// This function downloads the result of the query as binary into the file which refersd by file perm, can be used for large binaries, not good for text, this fiuction read into binary buffer
        /// </summary>
        public void QueryLargeBinaryToFile(string query, string file)
        {
            int lenBuf = 10 * 1024 * 1024; //10MB
            byte[] buffer = new byte[lenBuf];
            long count = 0;
            long len = 0;
            SqlDataReader reader = null;
            SqlCommand query_st = new SqlCommand(query, connection);
            // SequentialAccess streams the column instead of loading the whole value into memory,
            // so columns must be read in order and only column 0 is read here.
            reader = query_st.ExecuteReader(CommandBehavior.SequentialAccess);
            // loop throw the result
            if (reader.HasRows == true)
            {
                // Every row reopens the same file, so each row's bytes overwrite the previous
                // row's from the start.
                while (reader.Read())
                {
                    // Create a file to hold the output.
                    FileStream fs = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Write);
                    // OpenOrCreate does not truncate, so an older longer file keeps its trailing
                    // bytes past the newly written length.
                    BinaryWriter bw = new BinaryWriter(fs);

                    // Reset the starting byte for the new row.
                    count = 0;

                    // Read the bytes of the first column into the output
                    // in buffer sized blocks.
                    len = reader.GetBytes(0, count, buffer, 0, lenBuf);
                    // GetBytes returns fewer than lenBuf bytes only on the final block, so a full
                    // buffer means more may follow; a value exactly a multiple of 10MB ends with
                    // one extra read returning 0.
                    while (len == lenBuf)
                    {
                        bw.Write(buffer);
                        bw.Flush();

                        // count is the byte offset into the column, e.g. after two full blocks it
                        // is 20971520.
                        count += lenBuf;
                        len = reader.GetBytes(0, count, buffer, 0, lenBuf);
                    }
                    // The last buffer
                    bw.Write(buffer, 0, (int)len);
                    bw.Flush();

                    // Close the output file.
                    bw.Close();
                    fs.Close();
                }
            }
            //close the reader
            reader.Close();
        }

        public void Execute(string query)
        {
            SqlCommand query_st = new SqlCommand(query, connection);
            query_st.ExecuteNonQuery();
        }

        public void Close()
        {
            try
            {
                // Any error on close is swallowed.
                connection.Close();
            }
            catch
            { }
        }

    }
}
