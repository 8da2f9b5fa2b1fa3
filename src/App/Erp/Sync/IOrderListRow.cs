namespace App.Erp.Sync
{
    internal interface IOrderListRow
    {
        /// <summary>
        /// Id is typed as object, so readers must cast it back to the stored type.
        /// </summary>
        object Id { get; set; }
    }
}
