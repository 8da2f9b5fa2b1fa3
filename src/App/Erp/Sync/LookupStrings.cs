/*
 * Holds three lookup strings, each set once during type initialization from a call on the string
 * table.
 */
namespace App.Erp.Sync
{
    class LookupStrings
    {
        internal static readonly string FirstLookupText = App.Resources2.StringTable.ZK();

        internal static readonly string SecondLookupText = App.Resources2.StringTable.XB();
        
        internal static readonly string ThirdLookupText = App.Resources2.StringTable.Zk();

        /// <summary>
        /// The constructor does nothing; the strings are static and shared by all instances.
        /// </summary>
        public LookupStrings()
        {
            
        }
    }
}
