/*
 * Adds a private nested enum to the partial SferaNexo class.
 */
namespace SOLVONIX {
    public partial class SferaNexo : Sfera {

        /// <summary>
        /// Explicit values stay 1 and 3 even if members are reordered.
        /// </summary>
        private enum TypZaawansowanegoPolaWlasnego {
            Slownik = 1,
            Tekst = 3
        }

    }

}
