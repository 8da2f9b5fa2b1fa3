using k=App.Resources2.StringTable;
namespace App.Erp.Sync {
/// <summary>
/// Values are fixed on first use of the type and never change afterwards.
/// </summary>
internal class TextKeys{
internal static readonly string KeyFour=k.ZM();
internal static readonly string KeyFive=k.Zm();
}
}
