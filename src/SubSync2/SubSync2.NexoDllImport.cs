namespace SubSync2
{
    /// <summary>
    /// Inside namespace SubSync2 the name NexoDllImport would otherwise stand for the namespace,
    /// so the forms' calls of the folder helpers reach the helper through this class.
    /// </summary>
    internal static class NexoDllImport
    {
        public static string GetBinariesDir() => global::NexoDllImport.NexoDllImport.GetBinariesDir();

        public static void SetBinariesDir(string dir) => global::NexoDllImport.NexoDllImport.SetBinariesDir(dir);

        public static bool IsBinariesDirSet() => global::NexoDllImport.NexoDllImport.IsBinariesDirSet();
    }
}
