namespace SubSync2.BLL.Interfaces
{
    public interface IStringValidator
    {
        bool IsValid(string value);
    }
}
