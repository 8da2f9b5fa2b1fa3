using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using App.Resources2;

namespace SOLVONIX
{
    public class SqlSrv : IDisposable
    {
        public enum DbObjectType { U, TR, FN, P, UQ, V }

        /// <summary>
        /// The first values of a row read by ExecTableRow, in the order of the columns asked for;
        /// a column not asked for or holding NULL stays null.
        /// </summary>
        public struct DaneOWierszuTabeli
        {
            public object Column1;
            public object Column2;
            public object Column3;
            public object Column4;
        }

        private SqlConnection connection;
        private SqlTransaction transaction;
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

        /// <summary>
        /// Connects with the database settings of the program.
        /// </summary>
        public SqlSrv() : this(Settings.GetBool(StringTable.Ss()), Settings.GetString(StringTable.Ut()), Settings.GetStringMasked(StringTable.UU()), Settings.GetString(StringTable.TB()), Settings.GetString(StringTable.TA()))
        {
        }

        /// <summary>
        /// With integrated security the user and password are not used.
        /// </summary>
        public SqlSrv(bool integrated, string user, string password, string server, string database) : this(server, database, !integrated, user, password)
        {
        }

        public OrderedDictionary GetRow(string query, bool toString = true, params SqlParameter[] parameters)
        {
            // Returns null when the query yields no rows.
            return Query(query,toString, parameters).FirstOrDefault();
        }

        public List<OrderedDictionary> Query(string query, bool toString = true, params SqlParameter[] parameters)
        {
            List<OrderedDictionary> dics = new List<OrderedDictionary>();
            // A fresh map is made after each row, so every list entry is a separate object.
            OrderedDictionary dic = new OrderedDictionary();
            List<string> coloumnslist = new List<string>();
            int i = 0;
            SqlDataReader reader = null;
            SqlCommand query_st = new SqlCommand(query, connection, transaction);
            query_st.Parameters.AddRange(parameters);
            //Execute the query
            reader = query_st.ExecuteReader();
            try
            {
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
                        // A name given to two columns, e.g. id from two joined tables, keeps one
                        // entry, with the first such column's value, as reader[name] gives it.
                        foreach (string cellName in coloumnslist)
                        {
                            if (toString == true)
                            {
                                // With toString, DBNull becomes an empty string; without it, DBNull is
                                // kept as the value.
                                dic[cellName] = reader[cellName].ToString();
                            }
                            else
                            {
                                dic[cellName] = reader[cellName];
                            }
                        }
                        //add the result OrderedDictionary to list of result dict
                        dics.Add(dic);
                        //initilaixe new OrderedDictionary to dmpty format to read the next result
                        dic = new OrderedDictionary();
                    }
                }
            }
            finally
            {
                //close the reader, also when reading a row fails, so the shared connection
                //stays usable
                reader.Close();
            }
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
            SqlCommand query_st = new SqlCommand(query, connection, transaction);
            // SequentialAccess streams the column instead of loading the whole value into memory,
            // so columns must be read in order and only column 0 is read here.
            reader = query_st.ExecuteReader(CommandBehavior.SequentialAccess);
            try
            {
                // loop throw the result
                if (reader.HasRows == true)
                {
                    // Every row recreates the same file, so the last row's bytes are what it holds.
                    while (reader.Read())
                    {
                        // Create a file to hold the output; an existing file is truncated first. It is
                        // closed at the end of the row, also when reading the row fails.
                        using FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write);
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
            }
            finally
            {
                //close the reader, also when reading a row fails, so the shared connection
                //stays usable
                reader.Close();
            }
        }

        public void Execute(string query, params SqlParameter[] parameters)
        {
            SqlCommand query_st = new SqlCommand(query, connection, transaction);
            query_st.Parameters.AddRange(parameters);
            query_st.ExecuteNonQuery();
        }

        public T GetValue<T>(string query, params SqlParameter[] parameters)
        {
            SqlCommand query_st = new SqlCommand(query, connection, transaction);
            query_st.Parameters.AddRange(parameters);
            // No row, or NULL, gives default(T), e.g. 0 for int and null for string.
            return Coalesce(query_st.ExecuteScalar(), default(T));
        }

        public string GetValue(string query)
        {
            return GetValue<string>(query);
        }

        public bool ObjectExists(string name, DbObjectType type)
        {
            SqlCommand query_st = new SqlCommand("SELECT OBJECT_ID(@name, @type)", connection, transaction);
            query_st.Parameters.AddWithValue("@name", name);
            query_st.Parameters.AddWithValue("@type", type.ToString());
            return !IsNull(query_st.ExecuteScalar());
        }

        public bool IndexExists(string index, string table)
        {
            SqlCommand query_st = new SqlCommand("SELECT 1 FROM sys.indexes WHERE name = @index AND object_id = OBJECT_ID(@table)", connection, transaction);
            query_st.Parameters.AddWithValue("@index", index);
            query_st.Parameters.AddWithValue("@table", table);
            return !IsNull(query_st.ExecuteScalar());
        }

        /// <summary>
        /// Reads the first row of the table.
        /// </summary>
        public DaneOWierszuTabeli ExecTableRow(string table, string[] columns)
        {
            OrderedDictionary row = GetRow("SELECT TOP 1 " + string.Join(", ", columns) + " FROM " + table, false);
            object[] values = new object[4];
            for (int i = 0; row != null && i < columns.Length && i < values.Length; i++)
            {
                values[i] = IsNull(row[i]) ? null : row[i];
            }
            return new DaneOWierszuTabeli { Column1 = values[0], Column2 = values[1], Column3 = values[2], Column4 = values[3] };
        }

        /// <summary>
        /// The query's first column is the id and its second the value.
        /// </summary>
        public List<IdValuePair> GetIdValuePair(string query)
        {
            return Query(query).Select(row => new IdValuePair(Convert.ToInt32(row[0]), row[1].ToString())).ToList();
        }

        /// <summary>
        /// The last identity value made on this connection, in whatever batch.
        /// </summary>
        public int GetInsertedId()
        {
            return GetValue<int>("SELECT @@IDENTITY");
        }

        /// <summary>
        /// Until Commit or Rollback, every query of this object runs in the transaction.
        /// </summary>
        public SqlTransaction BeginTransaction()
        {
            transaction = connection.BeginTransaction();
            return transaction;
        }

        public void Commit()
        {
            transaction?.Commit();
            transaction = null;
        }

        public void Rollback()
        {
            transaction?.Rollback();
            transaction = null;
        }

        public bool CheckSql(out Exception exception)
        {
            exception = null;
            try
            {
                Execute("SELECT 1");
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Doubles the single quotes, so the text can stand between quotes in a query.
        /// </summary>
        public static string Escape(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Query gives a NULL as an empty string, so that counts as null too.
        /// </summary>
        public static bool IsNull(object value)
        {
            return value == null || value is DBNull || (value as string) == "";
        }

        /// <summary>
        /// defaultValue when value IsNull, else value converted to T in the current culture, as
        /// Query wrote it.
        /// </summary>
        public static T Coalesce<T>(object value, T defaultValue)
        {
            if (IsNull(value))
            {
                return defaultValue;
            }
            if (value is T)
            {
                return (T)value;
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)value.ToString();
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public static string Coalesce(object value, string defaultValue)
        {
            return Coalesce<string>(value, defaultValue);
        }

        public static T ValueOrDefault<T>(object value, T defaultValue)
        {
            return Coalesce(value, defaultValue);
        }

        public static bool IsExceptionColumnNotFound(SqlException exception)
        {
            // 207: invalid column name.
            return exception.Number == 207;
        }

        public void Dispose()
        {
            Close();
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
