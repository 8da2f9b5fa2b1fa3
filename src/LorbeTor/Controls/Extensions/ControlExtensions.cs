using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LorbeTor.Controls.Extensions
{
    public static class ControlExtensions
    {
        private const int EM_SETCUEBANNER = 0x1501;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        /// <summary>
        /// Sets the grey hint a text box shows while it is empty; null removes it. Only Windows
        /// draws the hint, so elsewhere the call does nothing.
        /// </summary>
        public static void SetCue(this System.Windows.Forms.TextBox textBox, string cue)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            SendMessage(textBox.Handle, EM_SETCUEBANNER, (IntPtr)1, cue ?? string.Empty);
        }

        /// <summary>
        /// The control itself and every control nested in it that is of type T. A null control
        /// gives an empty sequence.
        /// </summary>
        public static IEnumerable<T> GetAllControlsOfType<T>(this Control control) where T : Control
        {
            if (control == null)
                return Enumerable.Empty<T>();

            return new[] { control }
                .Concat(control.Controls.Cast<Control>().SelectMany(c => c.GetAllControlsOfType<Control>()))
                .OfType<T>();
        }
    }
}
