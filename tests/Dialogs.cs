using System.Windows.Forms;

namespace RalteNex.Tests
{
    /// <summary>
    /// Answers the dialogs a job opens, as a user would: while the job waits on a dialog, its
    /// button with one of the given texts is clicked.
    /// </summary>
    public sealed class Dialogs : System.IDisposable
    {
        private readonly Timer timer = new Timer();
        public int Answered;

        public Dialogs(params string[] buttonTexts)
        {
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    foreach (string text in buttonTexts)
                    {
                        Button button = Find(form, text);
                        if (button != null && form.Modal)
                        {
                            Answered++;
                            button.PerformClick();
                            return;
                        }
                    }
                }
            };
            timer.Start();
        }

        private static Button Find(Control parent, string text)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Button && child.Text.Replace("&", "") == text) return (Button)child;
                Button found = Find(child, text);
                if (found != null) return found;
            }
            return null;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
