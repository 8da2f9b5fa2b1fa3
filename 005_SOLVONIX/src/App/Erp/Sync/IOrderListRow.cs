namespace App.Erp.Sync
{
    internal interface IOrderListRow
    {
        /// <summary>
        /// Identifier is typed as object, so readers must cast it back to the stored type.
        /// </summary>
        object Identifier { get; set; }
    }
}
