using System.Text;
using System.Windows.Forms;

namespace ControlsControllerCoreNamespace
{
    /// <summary>
    /// One searchable text of a control on the settings tabs. SearchPhrase is already lower case
    /// and without Polish diacritics.
    /// </summary>
    public class SearchControlMapDto
    {
        public string ControlName { get; set; }
        public int MainControlTabPageId { get; set; }
        public string SearchPhrase { get; set; }
        public bool IsMainMenuTabControl { get; set; }
    }

    public static class SearchPhraseExtensions
    {
        private const string PolishCharacters = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ";
        private const string LatinCharacters = "acelnoszzACELNOSZZ";

        /// <summary>
        /// Replaces each Polish letter with diacritic by its plain Latin letter, keeping the case;
        /// for example "Źródło" gives "Zrodlo".
        /// </summary>
        public static string RemoveSpecialPolishCharachters(this string text)
        {
            var sb = new StringBuilder(text);
            for (int i = 0; i < sb.Length; i++)
            {
                int index = PolishCharacters.IndexOf(sb[i]);
                if (index >= 0)
                    sb[i] = LatinCharacters[index];
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// A mouse click anywhere in the owner form outside the text box takes the focus away from it.
    /// </summary>
    public class UnfocusMessageFilter : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;

        private readonly Form _ownerForm;
        private readonly Control _textBox;

        public UnfocusMessageFilter(Form ownerForm, Control textBox)
        {
            _ownerForm = ownerForm;
            _textBox = textBox;
        }

        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN) && _textBox.Focused)
            {
                Control clicked = Control.FromHandle(m.HWnd);
                if (clicked != _textBox && clicked?.FindForm() == _ownerForm)
                {
                    _ownerForm.ActiveControl = null;
                }
            }

            // The click itself always goes on to its control.
            return false;
        }
    }
}

namespace ControlsControllerCoreNamespace.SolvonixSettingsPopupForm
{
    public class TextBoxWithPlaceholder : LorbeTor.Controls.TextBox
    {
        public string PlaceholderText
        {
            get { return PlaceHolder; }
            set { PlaceHolder = value; }
        }
    }
}
