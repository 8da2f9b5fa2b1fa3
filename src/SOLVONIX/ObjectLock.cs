using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using App.Resources2;

namespace SOLVONIX
{
    /// <summary>
    /// Marks documents or returns as being worked on by this program instance, in a table of the
    /// ERP database, so that another instance (the service, a second desktop) leaves them alone
    /// until Dispose releases them. Taking an object another instance holds throws.
    /// </summary>
    public sealed class ObjectLock : IDisposable
    {
        public enum ObjectType { Document = 1, OrderReturn = 2 }

        private readonly string table;
        private readonly ObjectType lockType;
        private readonly string owner = Guid.NewGuid().ToString("N");
        private readonly HashSet<string> held = new HashSet<string>();

        public ObjectLock(IEnumerable ids, ObjectType type, string dbSchema)
        {
            lockType = type;
            // The table's name and DDL are hidden like the program's other DDL.
            table = dbSchema + "." + (StringTable.Cache[9492] ?? StringTable.DecodeAndCache(9492, 0, 0));
            using (var sqlSrv = new SqlSrv())
            {
                if (!sqlSrv.ObjectExists(table, SqlSrv.DbObjectType.U))
                    sqlSrv.Execute(string.Format(StringTable.Cache[9493] ?? StringTable.DecodeAndCache(9493, 0, 0), table));

                foreach (object id in ids.Cast<object>().Where(id => id != null))
                {
                    string key = Key(id, type);
                    if (held.Contains(key))
                        continue;
                    if (sqlSrv.GetValue<int>($"SELECT COUNT(*) FROM {table} WHERE object_type = @type AND object_id = @id AND owner <> @owner", Parameters(id, type)) > 0)
                        throw new Exception($"Obiekt {id} jest już przetwarzany w innym oknie lub przez usługę.");
                    sqlSrv.Execute($"INSERT INTO {table} (object_type, object_id, owner, locked_at) VALUES (@type, @id, @owner, GETDATE())", Parameters(id, type));
                    held.Add(key);
                }
            }
        }

        /// <summary>
        /// Throws unless this lock holds the object (of the lock's own type when none is given).
        /// </summary>
        public void CheckLock(object id, ObjectType? type = null)
        {
            if (id == null || !held.Contains(Key(id, type ?? lockType)))
                throw new Exception($"Obiekt {id} nie jest zablokowany do przetwarzania.");
        }

        public void Dispose()
        {
            if (!held.Any())
                return;
            using (var sqlSrv = new SqlSrv())
                sqlSrv.Execute($"DELETE FROM {table} WHERE owner = @owner", new SqlParameter("@owner", owner));
            held.Clear();
        }

        private static string Key(object id, ObjectType type) => (int)type + ":" + id;

        private SqlParameter[] Parameters(object id, ObjectType type) =>
            new[] { new SqlParameter("@type", (int)type), new SqlParameter("@id", id.ToString()), new SqlParameter("@owner", owner) };
    }
}
