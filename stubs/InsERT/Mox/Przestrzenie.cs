// Stand-in for the ERP SDK namespaces (InsERT.Mox.*) that the code imports without using any of their types: one empty marker each.
namespace InsERT.Mox { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.BLL.ModelDanych { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.DataObjects { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.Devices { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.EntityFrameworkSupport.Migrations { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.Logika.Parametry { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.ModelDanych { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.NumeracjaDokumentow { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.ObiektyBiznesowe.AuditLogowania { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.ObjectModel { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.Polecenia { public static class ZnacznikPrzestrzeni { } }
namespace InsERT.Mox.Tablice { public static class ZnacznikPrzestrzeni { } }
