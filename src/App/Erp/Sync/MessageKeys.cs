using k=App.Resources2.StringTable;
namespace App.Erp.Sync {
/// <summary>
/// Keys are read once from the string table when the type is first used.
/// </summary>
internal class MessageKeys{
internal static readonly string KeyOne=k.ZL();
internal static readonly string KeyTwo=k.XJ();
internal static readonly string KeyThree=k.Zl();
}
}
