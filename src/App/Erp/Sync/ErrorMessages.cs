/*
 * Holds string constants with error text for the ERP sync code.
 */
namespace App.Erp.Sync;

internal class ErrorMessages {
    /// <summary>
    /// Only the opening fragment of an English message, not a full sentence.
    /// </summary>
    internal const string NoTrackingMergeError = "When an object is returned with a NoTracking merge option";
    /// <summary>
    /// Polish user-facing text saying retail invoice sending is disabled, with the settings path to
    /// change it.
    /// </summary>
    internal const string RetailInvoiceDisabledMessage = "Przesyłanie faktur detalicznych jest wyłączone w konfiguracji programu. Sprawdź konfigurację programu -> Aktualizacja zwrotna i statusy -> Wzorce wydruków -> Jeśli do paragonu wystawiono fakturę detaliczną, prześlij FD zamiast PA";
}
