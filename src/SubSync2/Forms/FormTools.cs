using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SubSync2.Forms
{
    /// <summary>
    /// Helpers of the configuration form: where a control is on screen, and drawing the eye to it.
    /// </summary>
    public static class FormTools
    {
        /// <summary>
        /// The way to a control as the user sees it: the root name, then the pages and groups that
        /// hold it, then the label's text (or the control's own when there is no label).
        /// </summary>
        public static string GetScreenPath(Control control, Control label, string root)
        {
            List<string> parts = new List<string>();
            for (Control parent = control.Parent; parent != null && !(parent is Form); parent = parent.Parent)
            {
                if ((parent is TabPage || parent is GroupBox) && !string.IsNullOrEmpty(parent.Text))
                {
                    parts.Insert(0, parent.Text);
                }
            }
            parts.Insert(0, root);
            parts.Add((label ?? control).Text);
            return string.Join(" -> ", parts);
        }

        /// <summary>
        /// Makes the control's background blink green a few times, then restores it.
        /// </summary>
        public static void BlinkControlGreen(Control control)
        {
            Color original = control.BackColor;
            int ticks = 0;
            Timer timer = new Timer { Interval = 250 };
            timer.Tick += (s, e) =>
            {
                ticks++;
                control.BackColor = ticks % 2 == 1 ? Color.LightGreen : original;
                if (ticks >= 6)
                {
                    timer.Stop();
                    timer.Dispose();
                    control.BackColor = original;
                }
            };
            timer.Start();
        }
    }
}
