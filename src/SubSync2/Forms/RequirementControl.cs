using System.Drawing;
using System.Windows.Forms;

namespace SubSync2.Forms
{
    /// <summary>
    /// One line of the service requirements list: its text and whether the requirement is met.
    /// </summary>
    public class RequirementControl : UserControl
    {
        private readonly Label stateLabel;
        private readonly Label textLabel;
        private bool isMet;

        public RequirementControl()
        {
            stateLabel = new Label { AutoSize = false, Dock = DockStyle.Left, Width = 24, TextAlign = ContentAlignment.MiddleCenter };
            textLabel = new Label { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(textLabel);
            Controls.Add(stateLabel);
            IsMet = false;
        }

        public bool IsMet
        {
            get { return isMet; }
            set
            {
                isMet = value;
                stateLabel.Text = value ? "✔" : "✖";
                stateLabel.ForeColor = value ? Color.Green : Color.Red;
            }
        }

        public override string Text
        {
            get { return textLabel.Text; }
            set { textLabel.Text = value; }
        }
    }
}
