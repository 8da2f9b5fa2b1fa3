using LorbeTor.Controls.Extensions;

namespace LorbeTor.Controls
{
    /// <summary>
    /// Text box with a hint shown while it is empty.
    /// </summary>
    public class TextBox : System.Windows.Forms.TextBox
    {
        private string placeHolder;

        public string PlaceHolder
        {
            get { return placeHolder; }
            set
            {
                placeHolder = value;
                this.SetCue(value);
            }
        }
    }
}
