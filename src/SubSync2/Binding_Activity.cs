using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

namespace SubSync2
{
    public class Binding_Activity
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Image icon;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string text;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool important;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Binding_ActivityDetails details;
        [Browsable(false)]
        private bool hasError;
        [Browsable(false)]
        private bool hasWarning;
        [Browsable(false)]
        private bool isDone;

        public Image Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        [Browsable(false)]
        public bool Important
        {
            get { return important; }
            set { important = value; }
        }

        public Binding_ActivityDetails Details
        {
            get { return details; }
            set { details = value; }
        }

        [Browsable(false)]
        public bool HasError
        {
            get
            {
                return hasError;
            }

            set
            {
                hasError = value;
                RedoIcon();
            }
        }

        [Browsable(false)]
        public bool HasWarning
        {
            get
            {
                return hasWarning;
            }

            set
            {
                hasWarning = value;
                RedoIcon();
            }
        }

        [Browsable(false)]
        public bool IsDone
        {
            get
            {
                return isDone;
            }

            set
            {
                isDone = value;
                RedoIcon();
            }
        }

        [Browsable(false)]
        public Binding_Activity()
        {
            Text = string.Empty;
            Important = false;
            Details = new Binding_ActivityDetails();
            // Each of these assignments calls RedoIcon, so after the constructor the icon is
            // IconProcessing.
            HasWarning = false;
            HasError = false;
            IsDone = false;
        }

        /// <summary>
        /// IsDone chooses between the finished and the in-progress icon set, and within a set an
        /// error wins over a warning. Example: IsDone true, HasError false and HasWarning true give
        /// IconWarn.
        /// </summary>
        private void RedoIcon()
        {
            if (IsDone)
            {
                if (HasError)
                {
                    Icon = Properties.Resources.IconError;
                }
                else if (HasWarning)
                {
                    Icon = Properties.Resources.IconWarn;
                }
                else
                {
                    Icon = Properties.Resources.IconOk;
                }
            }
            else
            {
                if (HasError)
                {
                    Icon = Properties.Resources.IconProcessingError;
                }
                else if (HasWarning)
                {
                    Icon = Properties.Resources.IconProcessingWarn;
                }
                else
                {
                    Icon = Properties.Resources.IconProcessing;
                }
            }
        }

        public class Binding_ActivityDetails
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string details;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Action onClick;

            public string Details
            {
                get { return details; }
                set { details = value; }
            }

            public Action OnClick
            {
                get { return onClick; }
                // The action can only be given through a constructor.
                private set { onClick = value; }
            }

            public Binding_ActivityDetails(Action OnClick = null)
            {
                Details = string.Empty;
                this.OnClick = OnClick;
            }

            public Binding_ActivityDetails(string details, Action OnClick = null)
            {
                Details = details;
                this.OnClick = OnClick;
            }

            public void Append(string details, bool append_new_line = true)
            {
                // A CRLF separator is added only when the existing text isn't blank and
                // append_new_line is true: "a" followed by Append("b") gives "a\r\nb", while a
                // blank start gets no leading break.
                if (!string.IsNullOrWhiteSpace(Details) & append_new_line)
                {
                    Details += "\r\n";
                }

                Details += details;
            }

            public override string ToString()
            {
                // A bound cell shows "..." when there is text or a click action, and nothing
                // otherwise.
                if (string.IsNullOrWhiteSpace(Details) && OnClick == null)
                {
                    return string.Empty;
                }
                else
                {
                    return "...";
                }
            }
        }
    }
}
