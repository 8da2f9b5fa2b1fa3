/*
 * Holds one database row for the selection grid, with a verified flag.
 */
namespace LorbeTor
{
   public class DatabaseEntry
   {
      public bool is_verified { get; set; }
      public string db_name { get; set; }
      public string db_version { get; set; }
      public string db_content { get; set; }
   }
}
