/*
 * Declares an internal enum whose three members default to values 0, 1 and 2.
 */
using System.Windows.Forms;
using SOLVONIX;

namespace SOLVONIX
{
    internal enum ReimportZamowienia
    {
        Tak, Warunkowy, Nie
    }
}
