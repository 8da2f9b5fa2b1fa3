using SOLVONIX;

namespace SubSync2
{
    // The main window's way to the ERP: one shared connection, opened on first use, and fresh
    // instances for work that disposes its own.
    public partial class MainForm
    {
        internal Sfera sferaConnection;

        /// <summary>
        /// A new, initialised connection of the side the settings choose; the caller disposes it.
        /// </summary>
        internal Sfera CreateSfera()
        {
            Sfera sfera = Sfera.SuFactory(Program.Licensing);
            sfera.WinFormsUserInterfaceThreadInvokeEx = this.InvokeEx;
            sfera.Init();
            return sfera;
        }

        /// <summary>
        /// The window's shared connection, opened on first use and closed by ConnectionEventDetacher.
        /// </summary>
        internal Sfera GetSferaConnection()
        {
            if (sferaConnection == null)
            {
                Sfera sfera = Sfera.SuFactory(Program.Licensing);
                sfera.WinFormsUserInterfaceThreadInvokeEx = this.InvokeEx;
                sfera.SferaOtwarciePolaczenia += OnSferaConnectionOpened;
                sfera.SferaZamknieciePolaczenia += OnSferaConnectionClosed;
                sfera.SferaOtwieraniePolaczenia += OnSferaConnectionOpening;
                sfera.Init();
                sferaConnection = sfera;
            }

            return sferaConnection;
        }

        internal Sfera GetSfera() => GetSferaConnection();

        internal Sfera GetSferaInstance() => GetSferaConnection();
    }
}
