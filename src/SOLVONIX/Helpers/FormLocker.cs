/*
 * Disables a form's enabled top-level controls during a long operation and later re-enables
 * exactly those, meanwhile running an optional progress bar in marquee mode and showing the wait
 * cursor. LockForm records each control it turns off in locked_controls, and UnlockForm walks that
 * list, puts the bars back to block style and clears the cursor. The locked flag makes repeated
 * LockForm calls do nothing until an unlock succeeds. Setting allowUnlock to false makes
 * UnlockForm do nothing, so the form stays locked. UI changes go through form.InvokeEx.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace SOLVONIX.Helpers
{
    public class FormLocker
    {
        List<Control> locked_controls;
        /// <summary>
        /// Only the form's direct children are walked; controls inside a disabled container look
        /// disabled through it.
        /// </summary>
        Control.ControlCollection cc;
        ToolStripProgressBar tsProgressBar = null;
        ProgressBar progressBar = null;
        Form form = null;
        bool locked = false;
        public bool allowUnlock = true;

        public FormLocker(Form form)
        {
            cc = form.Controls;
            this.form = form;
            locked = false;
            allowUnlock = true;
        }

        public FormLocker(Form form, ToolStripProgressBar tsProgressBar)
        {
            cc = form.Controls;
            this.form = form;
            this.tsProgressBar = tsProgressBar;
            locked = false;
            allowUnlock = true;
        }

        public FormLocker(Form form, ProgressBar progressBar)
        {
            cc = form.Controls;
            this.form = form;
            this.progressBar = progressBar;
            locked = false;
            allowUnlock = true;
        }

        public void LockForm()
        {
            if (!locked)
            {
                // A fresh list per lock, so unlocking re-enables only what this call switched off,
                // and controls that were already disabled stay disabled.
                locked_controls = new List<Control>();
                foreach (Control ctrl in cc)
                {
                    form.InvokeEx(() =>
                    {
                        // Grids, status strips and the control named button_zajety stay usable
                        // while the form is locked.
                        if (ctrl is DataGridView == false && ctrl is StatusStrip == false && ctrl.Name != "button_zajety")
                        {
                            if (ctrl.Enabled)
                            {
                                ctrl.Enabled = false;
                                locked_controls.Add(ctrl);
                            }
                        }
                    });
                }
                if (progressBar != null)
                {
                    form.InvokeEx(() =>
                    {
                        MarqueeProgressBar(progressBar);
                    });

                }

                if (tsProgressBar != null)
                {
                    MarqueeProgressBar(tsProgressBar);
                }

                form.InvokeEx(() =>
                {
                    form.UseWaitCursor = true;
                });

                locked = true;
            }
        }

        public static void MarqueeProgressBar(ProgressBar progressBar)
        {
            progressBar.Style = ProgressBarStyle.Marquee;
            // MarqueeAnimationSpeed is the delay in milliseconds between animation steps, so 10
            // gives a fast sweep.
            progressBar.MarqueeAnimationSpeed = 10;
        }

        public static void MarqueeProgressBar(ToolStripProgressBar progressBar)
        {
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = 10;
        }

        public void UnlockForm()
        {
            // When allowUnlock is false nothing changes here, and locked stays true, so a later
            // LockForm also does nothing.
            if (locked && allowUnlock)
            { 
                form.InvokeEx(() =>
                    {
                        try
                        {
                            foreach (Control c in locked_controls)
                            {
                                c.Enabled = true;
                                if (c is ToolStrip && c.Visible)
                                {
                                    // Calls the non-public ToolStrip.SetFocus through reflection (Mono's ToolStrip has none).
                                    MethodInfo mi = typeof(ToolStrip).GetMethod("SetFocus", BindingFlags.Instance | BindingFlags.NonPublic);
                                    // The null-conditional call skips the invocation when the
                                    // lookup finds no such method.
                                    mi?.Invoke(c, null);
                                }

                                if(c is DataGridView)
                                {
                                    c.UseWaitCursor = false;
                                    c.Cursor = Cursors.Default;
                                }
                            }
                            // Resets the list for the next lock cycle.
                            locked_controls = new List<Control>();

                            if (progressBar != null)
                            {
                                progressBar.Style = ProgressBarStyle.Blocks;
                                // Speed 0 stops the marquee, and Blocks style shows the bar's
                                // Value again.
                                progressBar.MarqueeAnimationSpeed = 0;
                            }

                            if (tsProgressBar != null)
                            {
                                tsProgressBar.Style = ProgressBarStyle.Blocks;
                                tsProgressBar.MarqueeAnimationSpeed = 0;
                            }

                            form.UseWaitCursor = false;
                        }
                        catch (TargetInvocationException)
                        {

                        }
                        // Runs even after a TargetInvocationException, so the form can be locked
                        // again, but controls later in the list, the bars and the cursor keep
                        // their locked state.
                        locked = false;
                    }
                );
            }
        }
    }
}
