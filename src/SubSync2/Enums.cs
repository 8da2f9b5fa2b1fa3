/*
 * Declares two enums: one picks the orders or returns table, the other FIFO or LIFO order.
 */
using SOLVONIX;

namespace SubSync2
{
    public enum OrderTables
    {
        Orders,
        Returns
    }
    internal enum OrdersImportOrder
    {
        FIFO,
        LIFO
    }


}
