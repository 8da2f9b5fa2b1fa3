// Plain stand-in for the WPF window wrapper (namespace WpfWrapper): the types the program names, with no members, since WPF does not run here.
namespace WpfWrapper
{
    /// <summary>The application object that hosts the ERP's WPF windows.</summary>
    public class AplikacjaWpfWrapper
    {
    }

    /// <summary>A window that hosts one of the ERP's WPF views.</summary>
    public class WpfWrapperWindow
    {
    }
}

namespace WpfWrapper.Wrappers
{
    /// <summary>The wrapper around a WPF view.</summary>
    public class WpfWrapper
    {
    }
}
