using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using StringTable = App.Resources2.StringTable;
namespace SOLVONIX {
public class SqlSrvAsync:IDisposable{
 internal static bool DebugLogging;
 private int connectTimeout=15;
 private int commandTimeout=60;
 private SqlTransaction transaction=null;
 private SqlConnection connection=null;
 internal async Task ConnectFromSettingsAsync(CancellationToken cancelToken){
  bool? optionalFlag=null;
  if(Settings.GetString(StringTable.aAh()).Length>0)optionalFlag = Settings.GetBool(StringTable.aAh());
  await this.OpenConnectionAsync(cancelToken,Settings.GetBool(StringTable.Ss()),Settings.GetString(StringTable.Ut()),Settings.GetStringMasked(StringTable.UU()),Settings.GetString(StringTable.TB()),Settings.GetString(StringTable.TA()),optionalFlag);
 }
 /// <summary>
 /// A configured command timeout below 1 falls back to 60 seconds.
 /// </summary>
 private async Task OpenConnectionAsync(CancellationToken cancelToken,bool windowsAuth,string user,string password,string server,string database=null,bool? optionalFlag=null){
  if(Settings.Exists(StringTable.aAk())){
   commandTimeout=Settings.GetInt(StringTable.aAk());
   if(commandTimeout < 1)commandTimeout=60;
  }
  var parts=new Dictionary<string,string>();
  parts[StringTable.aAL()]=user;
  parts[StringTable.aAl()]=password;
  parts[StringTable.aAM()]=server;
  parts[StringTable.aAm()]=connectTimeout.ToString();
  // The database entry is left out when empty, so the server's default database applies.
  if(!string.IsNullOrEmpty(database))parts[StringTable.aAN()]=database;
  if(windowsAuth)parts[StringTable.aAn()]=StringTable.aAO();
  if(optionalFlag.HasValue){
   parts[StringTable.aAo()]=optionalFlag.Value ? StringTable.aAO() : StringTable.aAP();
  }
  parts[StringTable.aAp()]=StringTable.aAO();
  var connectionString=BuildConnectionString(parts);
  connection=new SqlConnection(connectionString);
  await connection.OpenAsync(cancelToken);
 }
 /// <summary>
 /// Values are wrapped in quotes when they contain the separator or start or end with quote-like
 /// characters, so they cannot split or end an entry early; null becomes the empty-value string.
 /// </summary>
 private static string BuildConnectionString(Dictionary<string,string>parts){
  var d=new System.Text.StringBuilder();
  foreach(KeyValuePair<string,string>f in parts){
   var g=f.Key;
   var h=f.Value;
   if(h==null){
    h=StringTable.TextItem21();
   }else if(h.Contains(StringTable.ux())){
    h=StringTable.ZN()+h+StringTable.ZN();
   }else if(h.StartsWith(StringTable.ZN())){
    h=StringTable.TextItem20()+h+StringTable.TextItem20();
   }else if(h.StartsWith(StringTable.TextItem20())||h.StartsWith(StringTable.ry())||h.EndsWith(StringTable.ry())){
    h=StringTable.ZN()+h+StringTable.ZN();
   }
   d.Append(
    $"{g}{StringTable.Zn()}{h}{StringTable.ux()}"
   );
  }
  return d.ToString();
 }
 internal async Task<List<OrderedDictionary>>QueryAsync(string query,CancellationToken cancelToken=default){
  var result=new List<OrderedDictionary>();
  LogQuery(query);
  try{
   // A fresh dictionary is made after each row is added, so every list entry is a separate row.
   OrderedDictionary row=new OrderedDictionary();
   List<string>columns=new List<string>();
   int h=0;
   SqlCommand command=null;
   if(transaction == null){
    command=new SqlCommand(query,connection);
   }else{
    command=new SqlCommand(query,connection,transaction);
   }
   command.CommandTimeout=commandTimeout;
   using(var reader=await command.ExecuteReaderAsync(cancelToken)){
    // No column names are read when the result is empty, so an empty list is returned.
    if(reader.HasRows){
     for(h=0; h < reader.FieldCount; h++){
      columns.Add(reader.GetName(h));
     }
     while(await reader.ReadAsync(cancelToken)){
      h=0;
      foreach(string column in columns){
       // With duplicate column names only the first occurrence is kept, and reading by name
       // returns the first matching column. DBNull becomes null, and every other value is stored
       // as text.
       if(!row.Contains(column))row.Add(column,reader.IsDBNull(h)? null: reader[column].ToString());
       h++;
      }
      result.Add(row);
      row=new OrderedDictionary();
     }
    }
    command.Dispose();
    reader.Close();
   }
  }catch(Exception ex){
   // The message includes the failing query text to help with diagnosis.
   throw new Exception(StringTable.BpN()+ex.Message+StringTable.Bpn()+query,ex);
  }
  return result;
 }
 private static void LogQuery(string query){
  if(DebugLogging) EventLog.Write(query + StringTable.TextItem9(),EventLog.EventType.SqlDebug);
 }
 internal async Task<OrderedDictionary>QueryFirstAsync(string query,CancellationToken cancelToken){
  var rows=await this.QueryAsync(query,cancelToken);
  // Returns null when the query yields no rows.
  return rows.Any()?rows.First():null;
 }
 /// <summary>
 /// The constructor is private, so an instance always comes with an already-opened connection.
 /// </summary>
 public static async Task<SqlSrvAsync>CreateAsync(CancellationToken cancellationToken =default){
  var instance=new SqlSrvAsync();
  await instance.ConnectFromSettingsAsync(cancellationToken);
  return instance;
 }
 private SqlSrvAsync(){
 }
 public void Dispose(){
  try{connection?.Close();}catch{}
  connection?.Dispose();
  connection=null;
 }
}
}
