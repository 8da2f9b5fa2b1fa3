namespace App.Resources2;

internal partial class StringTable
{
  internal static readonly string[] Cache = new string[9500];

  // The encoded texts are not in the repository: each entry gets a placeholder made from its index alone.
  internal static string DecodeAndCache(int index, int offset, int length) => Cache[index] = "#" + index;
}
