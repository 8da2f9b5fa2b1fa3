namespace Temu.Enum
{
    /// <summary>
    /// Sposób podania wartości atrybutu kategorii (controlType)
    /// </summary>
    public enum AttributeInputMode
    {
        InputOnly = 0,
        SelectionOnly = 1,
        SingleDate = 2,
        DateRange = 3,
        SingleMonth = 4,
        MonthRange = 5,
        InputAndSelectionRequired = 6,
        InputOrSelection = 7
    }
}
