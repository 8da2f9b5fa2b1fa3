/*
 * Extension helpers for WinForms that move work onto a form's UI thread, hide a window without
 * calling Hide, collect nested controls, and move focus and selection to a control. HideWindow and
 * BeginInvokeEx run code without waiting for it. InvokeEx is built on GetInvoke, which blocks
 * until the UI thread has finished and then rethrows any failure on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

public static partial class FormExtensions
{
    /* Use "System.Windows.Forms.Form.Hide" will result in HasExited = false in the process
     */
    public static void HideWindow(this System.Windows.Forms.Form form)
    {
        form.BeginInvokeEx(() =>
        {
            // Each property is set in its own try, so if one step fails the remaining steps still
            // run.
            try { form.WindowState = FormWindowState.Minimized; } catch { }
            try { form.ShowInTaskbar = false; } catch { }
            try { form.Opacity = 0; } catch { }
            try { form.Visible = false; } catch { }
        });
    }

    public static void BeginInvokeEx(this Form control, Action action)
    {
        // With a handle, a call from another thread is queued without waiting. Without a handle,
        // the action runs inline only when no invoke is required.
        if (control.IsHandleCreated)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
        else if (!control.IsHandleCreated && !control.InvokeRequired)
        {
            action();
        }
    }


    /// <summary>
    /// Runs the function on the UI thread and returns its result; an exception thrown there is
    /// rethrown here with its own stack.
    /// </summary>
    public static T GetInvoke<T>(this Form control, Func<T> func)
    {
        if (!control.InvokeRequired)
            return func();

        // Invoke blocks until the delegate has run, so result and error are set before they are
        // read below.
        T result = default(T);
        ExceptionDispatchInfo error = null;
        control.Invoke(new Action(() =>
        {
            try { result = func(); }
            catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
        }));
        error?.Throw();
        return result;
    }

    /// <summary>
    /// This method is intend to be used to invoke with return type void
    /// </summary>
    public static void InvokeEx(this Form control, Action action)
    {
        // The action is wrapped as a function that returns null, so it reuses GetInvoke's
        // marshaling and exception rethrow.
        control.GetInvoke<object>(() =>
        {
            action();
            return null;
        });
    }

    public static IEnumerable<Control> GetAllControls(this Control control)
    {
        var list = new List<Control>();
        if (control.Controls != null && control.Controls.Count > 0)
        {
            // Direct children are added before any deeper descendants. For A holding B and C, with
            // D inside B, the list is B, C, D.
            list.AddRange(control.Controls.Cast<Control>());
            foreach (Control childControl in control.Controls)
                list.AddRange(childControl.GetAllControls());
        }
        return list;
    }

    public static void HighlightAndFocus(this Control control)
    {
        if (control is NumericUpDown)
        {
            (control as NumericUpDown).Select(0, control.Text?.Length ?? 0);
        }
        if (control is TextBox)
        {
            (control as TextBox).Select(0, control.Text?.Length ?? 0);
        }

        control.Focus();

        if (control.Parent != null)
            SetActiveControl(control.Parent, control);
    }

    /// <summary>
    /// Walks up the parents to the nearest Form and makes the control that form's active control.
    /// If there is no Form ancestor, nothing is set.
    /// </summary>
    static void SetActiveControl(Control parent, Control control)
    {
        if (parent is Form)
        {
            (parent as Form).ActiveControl = control;
        }
        else if (parent.Parent != null)
        {
            SetActiveControl(parent.Parent, control);
        }

    }
}
