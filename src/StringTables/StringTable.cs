namespace StringTables;

internal class StringTable
{
  internal static readonly string[] Cache = new string[10];

  // The encoded texts are not in the repository: each entry gets a placeholder made from its index alone.
  internal static string DecodeAndCache(int index, int offset, int length) => Cache[index] = "#" + index;

  public static string GetString4() => Cache[4] ?? DecodeAndCache(4, 0, 0);
  public static string GetString5() => Cache[5] ?? DecodeAndCache(5, 0, 0);
  public static string GetString6() => Cache[6] ?? DecodeAndCache(6, 0, 0);
  public static string GetString7() => Cache[7] ?? DecodeAndCache(7, 0, 0);
  public static string GetString8() => Cache[8] ?? DecodeAndCache(8, 0, 0);
  public static string GetString9() => Cache[9] ?? DecodeAndCache(9, 0, 0);
}
