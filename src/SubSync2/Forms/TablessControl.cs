using System;
using System.Drawing;
using System.Windows.Forms;

namespace SubSync2.Forms
{
    /// <summary>
    /// A tab control whose tab headers are not shown: pages are switched from code (and from the
    /// search bar of the configuration), not by clicking tabs.
    /// </summary>
    public class TablessControl : TabControl
    {
        private const int TCM_ADJUSTRECT = 0x1328;

        public TablessControl()
        {
            Appearance = TabAppearance.FlatButtons;
            ItemSize = new Size(0, 1);
            SizeMode = TabSizeMode.Fixed;
        }

        protected override void WndProc(ref Message m)
        {
            // Without headers the page takes the whole client area.
            if (m.Msg == TCM_ADJUSTRECT && !DesignMode)
            {
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
