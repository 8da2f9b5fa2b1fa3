/*
 * Declares read-write Check, Exported and Document properties that implementing types must
 * provide.
 */
namespace App.Erp.Sync
{
    internal interface IExportDocument
    {
        bool Check { get; set; }
        string Exported { get; set; }
        string Document { get; set; }
    }
}
