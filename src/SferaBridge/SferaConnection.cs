using System;
using System.Runtime.InteropServices;
using InsERT;
using SOLVONIX;

using k=App.Resources2.StringTable;
namespace SferaBridge {
/// <summary>
/// Credentials for the ERP role must be supplied through SetCredentials before Init, or Init throws
/// unless server and database are both null and they are read from settings.
/// </summary>
internal partial class SferaConnection:SferaGT{
 private bool roleWindowsAuth;
 private string roleName;
 private string rolePassword;
 private bool credentialsSet;
 public SferaConnection(License ak):base(ak){
 credentialsSet=false;
}public void SetCredentials(bool windowsAuth,string roleName,string rolePassword){
 roleWindowsAuth=windowsAuth;
 this.roleName=roleName;
 this.rolePassword=rolePassword;
 credentialsSet=true;
}private int GetOperatorId(string operatorName){
int operatorId=sqlSrv.GetValue<int>(string.Format(k.BRs(),SqlSrv.Escape(operatorName)));
 if(operatorId<1){
 throw new ArgumentException(string.Format(k.BRT(),operatorName));
}return operatorId;
}
 private Lazy<Navireo>navireo;
 public override void Init(string sfera_server=null,string sfera_baza=null,string sfera_dbuser=null,string sfera_dbpass=null,string sfera_operator=null,string sfera_operator_haslo=null) {
  string sqlUser=sfera_dbuser;
  string sqlPassword=sfera_dbpass;
  string operatorName=sfera_operator;
  string serverName=sfera_server;
  string databaseName=sfera_baza;
  string operatorPassword=sfera_operator_haslo;
  if(string.IsNullOrEmpty(license.GetProperty(k.BRt()))&&!license.expires.HasValue)throw new Exception(k.BRU());
  // Only when both server and database are null are the role credentials taken from settings;
  // passing either one means the caller must already have called SetCredentials.
  if(serverName==null&&databaseName==null){
   this.SetCredentials(Settings.GetBool(k.BRu()),Settings.GetString(k.BRV()),Settings.GetStringMasked(k.BRv()));
  }
  if(!this.credentialsSet)throw new Exception(k.BRW());
  // Integrated SQL auth is assumed when no SQL user and password are given; with server and
  // database both null, the setting read below overrides this.
  bool integratedSecurity=(sqlUser==null&&sqlPassword==null);
  if(serverName==null&&databaseName==null){
   serverName=Settings.GetString(k.TB());
   databaseName=Settings.GetString(k.TA());
   integratedSecurity=Settings.GetInt(k.Ss())==1;
   if(!integratedSecurity){
    sqlUser=Settings.GetString(k.Ut());
    sqlPassword=Settings.GetStringMasked(k.UU());
   }else{
    sqlUser=sqlPassword=null;
   }
   operatorName=Settings.GetString(k.Ta());
   operatorPassword=Settings.GetStringMasked(k.CachedString5446());
  }
  sqlSrv=new SqlSrv(integratedSecurity,sqlUser,sqlPassword,serverName,databaseName);
  // Both the COM object and the login are deferred, so nothing touches the ERP until Subiekt.Value
  // or Wersja is first used.
  navireo=new Lazy<Navireo>(
   () => {
    try{
     return (Navireo)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(k.BRX())));
    }catch(Exception d){
     throw new Exception(k.UW(),d);
    }
   }
  );
  Subiekt=new Lazy<Subiekt>(
   () => {
    try{
     OnSferaOtwieraniePolaczenia(null);
     AutentykacjaEnum auth=AutentykacjaEnum.gtaAutentykacjaMieszana;
     // Mixed auth needs both user and password; if either is null the login falls back to Windows
     // auth.
     if(sqlUser != null && sqlPassword != null) {
      auth=AutentykacjaEnum.gtaAutentykacjaMieszana;
     }else{
      auth=AutentykacjaEnum.gtaAutentykacjaWindows;
     }
     AutentykacjaEnum roleAuth=(roleWindowsAuth ? AutentykacjaEnum.gtaAutentykacjaWindows : AutentykacjaEnum.gtaAutentykacjaMieszana);
     // The operator id is looked up through SQL before login and throws if it is below 1, which
     // aborts the login.
     int operatorId=this.GetOperatorId(operatorName);
     navireo.Value.Zaloguj(serverName,auth,sqlUser,sqlPassword,databaseName,roleName,rolePassword,roleAuth,operatorId,operatorPassword);
     Subiekt result=(Subiekt)(object)navireo.Value;
     isOpened=true;
     OnSferaOtwarciePolaczenia(null);
     return result;
    }catch(Exception d){
     // On any failure the close event is raised so listeners see a matching close for the open
     // event raised above.
     OnSferaZamknieciePolaczenia(null);
     if(d.Message.IndexOf(k.BRq())!=-1){
      throw new Sfera.ProblemZeSferaException(k.BRR());
     }
     throw new Sfera.ProblemZeSferaException(d.GetExceptionDetails(false),d);
    }
   }
  );
  AfterInit();
 }public override string Wersja() {
  return k.BRw()+navireo.Value.Wersja;
 }
 /// <summary>
 /// Starts a separate COM instance for one lookup and always ends it; passwords are never read back
 /// and stay null.
 /// </summary>
 public static Sfera.ParametrySerwera ReadServerParameters(string databaseName){
  Sfera.ParametrySerwera parameters=new Sfera.ParametrySerwera();
  Navireo navireo=null;
  try{
   navireo=(Navireo)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid(k.BRX())));
   navireo.Uruchom(databaseName);
   parameters.serwer=navireo.Baza.Serwer;
   parameters.baza=navireo.Baza.Nazwa;
   parameters.win_auth=(navireo.Baza.Autentykacja==AutentykacjaEnum.gtaAutentykacjaWindows);
   parameters.sql_user=navireo.Baza.Uzytkownik;
   parameters.sql_password=null;
   parameters.pracownik=navireo.OperatorNazwa;
   parameters.pracownik_haslo=null;
   parameters.rola=k.TextItem21();
   parameters.rola_haslo=k.TextItem21();
  }catch(Exception ex){
   throw new Exception(ex.Message,ex);
  }finally{
   if(navireo != null){
    try{
     // A failure while ending the instance is ignored so it cannot hide the original exception.
     navireo.Zakoncz();
    }catch{}
   }
  }
  return parameters;
 }
}
}
