using SubSync2.BLL.Interfaces;

namespace Validation;

/// <summary>
/// A text is valid when it holds more than white space.
/// </summary>
internal class StringValidator : IStringValidator
{
    public bool IsValid(string value) => !string.IsNullOrWhiteSpace(value);
}
