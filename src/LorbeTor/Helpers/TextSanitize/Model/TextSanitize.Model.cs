/*
 * Sanitizing modes whose values are distinct powers of two, so they can be combined as bit flags.
 */
namespace LorbeTor.Helpers.TextSanitize.Model
{
    public enum TextSanitizeType
    {
        None = 0,
        Standard = 1,
        Cyrillic = 2,
        Greek = 4,
        ConvertDiacritics = 8,
        RemoveControlChars = 16,
        RemoveEverything = 32
    }
}
