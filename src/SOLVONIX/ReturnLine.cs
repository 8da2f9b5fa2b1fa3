namespace SOLVONIX
{
    /// <summary>
    /// One line of a sales document as a return corrects it: the document's line number, the
    /// quantity in the sale unit before and after the return, and the kit part's unit when the
    /// line is a part of a kit. On GT a line also names its product, definiteness and name, by
    /// which UpdateDocumentPositions finds it on the correction.
    /// </summary>
    internal class ReturnLine
    {
        public int ErpLp { get; set; }
        public decimal NewQuantityInSaleUnit { get; set; }
        public decimal OldQuantity { get; set; }
        public int? SetPartUnitId { get; set; }
        public object TowarId { get; set; }
        public int Okreslilnosc { get; set; }
        public string Nazwa { get; set; }
    }
}
