/*
 * Lets any thread update WinForms controls. Each public method checks InvokeRequired: off the UI
 * thread it queues the matching private setter through a cached delegate with BeginInvoke, and on
 * the UI thread it calls the setter directly. Queued calls return at once and do not wait for the
 * update.
 */
using System.Windows.Forms;
using System.IO.Ports;

namespace TerminalFAUtility
{
    public static class UiElementsUtility
    {
        /// <summary>
        /// The delegates are created once and reused for every queued call; each delegate type must
        /// match its private setter's parameters.
        /// </summary>
        static private ButtonSetEnableDelegate buttonEnabledDelegate = new ButtonSetEnableDelegate(buttonEnabled);
        static private LabelSetTextDelegate labelTextDelegate = new LabelSetTextDelegate(labelText);
        static private ProgressBarSetPositionDelegate progressPositionDelegate = new ProgressBarSetPositionDelegate(progressPosition);
        static private ListBoxAddItemDelegate listBoxAddItemDelegate = new ListBoxAddItemDelegate(ListBoxAddItem);
        static private void buttonEnabled(Button btn, bool enabled)
        {
            btn.Enabled = enabled;
        }

        static public void setButtonEnabled(Button button, bool enabled)
        {
            if (button.InvokeRequired)
                button.BeginInvoke(buttonEnabledDelegate, button, enabled);
            else
                buttonEnabled(button, enabled);
        }

        static private void labelText(Label label, string text)
        {
            label.Text = text;
        }

        static public void setLabelText(Label label, string text)
        {
            if (label.InvokeRequired)
                label.BeginInvoke(labelTextDelegate, label, text);
            else
                labelText(label, text);
        }

        static private void progressPosition(ProgressBar progress, int value)
        {
            // Adds to the current value rather than setting it. A total outside Minimum to Maximum
            // makes ProgressBar throw ArgumentOutOfRangeException.
            progress.Value += value;
        }

        static public void incProgressValue(ProgressBar progress, int value)
        {
            if (progress.InvokeRequired)
                progress.BeginInvoke(progressPositionDelegate, progress, value);
            else
                progressPosition(progress, value);
        }

        static private void ListBoxAddItem(ListBox listbox, string item)
        {
            int idx = listbox.Items.Add(item);
            // Selecting the index that Add returned highlights the newest entry and keeps it in
            // view.
            listbox.SelectedIndex = idx;
        }

        static public void AddListBoxItem(ListBox listbox, string item)
        {
            if (listbox.InvokeRequired)
                listbox.BeginInvoke(listBoxAddItemDelegate, listbox, item);
            else
                ListBoxAddItem(listbox, item);
        }
    }
}
