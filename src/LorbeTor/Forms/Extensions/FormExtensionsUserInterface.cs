/*
 * Wraps all of a form's controls in a scrolling panel that fills the form, then sizes the form to
 * its screen. AddControlsToResizablePanel moves the controls under suspended layout, calls
 * ResizeForm, which compares the form against the screen bounds through CheckIfSmallerOrEqual, and
 * then adds the panel.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LorbeTor.Forms.Extensions
{
    public static class FormExtensionsUserInterface
    {
        public static void AddControlsToResizablePanel(this Form form)
        {
            form.SuspendLayout();

            var controlCollection = form.Controls;
            var preferedMinimumFormSize = new Size(913, 640);
            // An unset minimum, Size.Empty, falls back to 940x708.
            var minimumSize = form.MinimumSize == Size.Empty ? new Size(940, 708) : form.MinimumSize;

            var panel = new Panel
            {
                AutoScroll = true,
                Dock = DockStyle.Fill,
                BackColor = Color.WhiteSmoke
            };

            // ToList snapshots the controls, so removing them from the form does not change the
            // collection being looped over.
            foreach (Control control in controlCollection.Cast<Control>().ToList())
            {
                form.Controls.Remove(control);
                panel.Controls.Add(control);
            }

            ResizeForm(form, minimumSize);

            form.Controls.Add(panel);
            form.AutoScrollMinSize = preferedMinimumFormSize;
            form.ResumeLayout();
        }

        private static void ResizeForm(Form form, Size minimalSizeForm)
        {
            var screenSizeForm = Screen.FromControl(form).Bounds.Size;

            // A form larger than its screen on either side, such as 1200x800 on 1024x768, takes
            // the screen size, and its minimum size is left as it was.
            if (!CheckIfSmallerOrEqual(form.Size, screenSizeForm))
            {
                form.Size = screenSizeForm;
                return;
            }

            form.MinimumSize = minimalSizeForm;
            form.Size = minimalSizeForm;
        }

        private static bool CheckIfSmallerOrEqual(Size source, Size size)
        {
            return source.Width <= size.Width && source.Height <= size.Height;
        }
    }
}
