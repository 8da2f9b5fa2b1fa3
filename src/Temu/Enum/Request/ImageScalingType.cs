namespace Temu.Enum.Request
{
    /// <summary>
    /// Skalowanie zdjęcia przy rejestracji (scalingType): 1 - kwadrat 1:1, 2 - odzież 3:4
    /// </summary>
    public enum ImageScalingType
    {
        NonApperal = 1,
        Apperal = 2
    }
}
