using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Handles the modal windows (message boxes, dialogs) that open while a call runs: a WinForms
/// timer ticks inside their modal loop and hands each new form to answer until it returns true.
/// </summary>
static class Modal
{
    public static int Answer(Action call, Func<Form, bool> answer)
    {
        // Mono ends the next modal loop at once while a closed dialog's messages are still queued.
        Application.DoEvents();
        Form[] before = Application.OpenForms.Cast<Form>().ToArray();
        int answered = 0;
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!before.Contains(form) && form.Visible && answer(form))
                {
                    answered++;
                }
            }
        };
        timer.Start();
        try { call(); }
        finally { timer.Stop(); timer.Dispose(); }
        return answered;
    }

    /// <summary>
    /// Closes every message box with the given button.
    /// </summary>
    public static int Close(Action call, DialogResult button = DialogResult.OK)
    {
        return Answer(call, form => { form.DialogResult = button; return true; });
    }
}
