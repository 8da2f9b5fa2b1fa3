// Stand-in for the ERP SDK's document numbering (InsERT.Moria.Numeracja).
namespace InsERT.Moria.Numeracja
{
    /// <summary>A document that can be saved under a number of the caller's choosing.</summary>
    public interface IObiektNumerowany
    {
        void ZarezerwujNumer(int numer);

        /// <summary>A warning when the reserved number is taken already; null otherwise.</summary>
        string SprawdzOstrzezeniaRezerwacji();
    }
}
