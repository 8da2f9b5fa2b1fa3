namespace LorbeTor.REGON
{
    /// <summary>
    /// How the REGON register (GUS) is asked about a company: not at all, its test service, or
    /// its production service. The setting that holds it lists these names.
    /// </summary>
    public enum Mode
    {
        Off,
        Test,
        Production
    }
}

namespace LorbeTor.Entities
{
    /// <summary>
    /// Put in a control's Tag to mark that its validation warning has been shown.
    /// </summary>
    public class ValidationMarker
    {
    }
}
