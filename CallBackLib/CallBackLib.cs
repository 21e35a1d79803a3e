/*
 * Lets code on any thread change the state of WinForms labels, text boxes, buttons, combo boxes,
 * radio buttons and panels. Each setter checks InvokeRequired and IsHandleCreated. If both are
 * true, it wraps itself in a private delegate and calls Control.Invoke, which blocks the caller
 * while the same method runs again on the control's own thread. There InvokeRequired is false, so
 * the else branch writes the property. MeterFormatter is separate: it turns a numeric string into
 * display text with fixed or size-dependent decimal places.
 */
#region

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace CallBackLib
{
    public class CallBackLib
    {
        #region Delegates

        /// <summary>
        /// Each delegate matches its setter's parameters exactly so the setter can pass itself to
        /// Invoke; changing a setter's signature means changing its delegate as well.
        /// </summary>
        private delegate void SetLabelTextCallBack(Label label, string text);

        private delegate void SetBoxTextCallBack(TextBox tb, string text);

        private delegate void SetTextBoxEnableCallback(TextBox tb, bool flag);

        private delegate void SetButtonEnableCallback(Button bt, bool flag);

        private delegate void SetButtonColorCallback(Button bt, Color color);

        private delegate void SetComboBoxCallback(ComboBox cb, string str);

        private delegate void SetComboBoxEnableCallback(ComboBox cb, bool flag);

        private delegate void SetComboBoxItemCallBack(ComboBox cb, int index, string text);

        private delegate void SetRadioButtonCheckCallback(RadioButton rb, bool flag);

        private delegate void SetPanelCallback(Panel panel, bool flag);

        #endregion

        // Mono says InvokeRequired also for a control whose window is closed (a closed window's handlers
        // still get the meter's replies): without a handle the value is set directly, as .NET does.
        public void SetLabelText(Label label, string text)
        {
            if (label.InvokeRequired && label.IsHandleCreated)
            {
                SetLabelTextCallBack deleg = SetLabelText;
                // Invoke re-enters this method on the thread that owns the label, where the else
                // branch then sets the text; exceptions thrown there are raised again on the
                // calling thread.
                label.Invoke(deleg, label, text);
            }
            else
                label.Text = text;
        }

        public void SetBoxText(TextBox tb, string text)
        {
            if (tb.InvokeRequired && tb.IsHandleCreated)
            {
                SetBoxTextCallBack deleg = SetBoxText;
                tb.Invoke(deleg, tb, text);
            }
            else
            {
                // Every text write also resets the fore color to black, replacing any other color
                // that was set on the box before.
                tb.ForeColor = Color.Black;
                tb.Text = text;
            }
        }

        public void SetTextBoxEnable(TextBox tb, bool flag)
        {
            if (tb.InvokeRequired && tb.IsHandleCreated)
            {
                SetTextBoxEnableCallback deleg = SetTextBoxEnable;
                tb.Invoke(deleg, tb, flag);
            }
            else
                tb.Enabled = flag;
        }

        public void SetButtonEnable(Button bt, bool flag)
        {
            if (bt.InvokeRequired && bt.IsHandleCreated)
            {
                SetButtonEnableCallback deleg = SetButtonEnable;
                bt.Invoke(deleg, bt, flag);
            }
            else
                bt.Enabled = flag;
        }

        public void SetButtonColor(Button bt, Color color)
        {
            if (bt.InvokeRequired && bt.IsHandleCreated)
            {
                SetButtonColorCallback deleg = SetButtonColor;
                bt.Invoke(deleg, bt, color);
            }
            else
                bt.BackColor = color;
        }

        public void SetComboBoxText(ComboBox cb, string str)
        {
            if (cb.InvokeRequired && cb.IsHandleCreated)
            {
                SetComboBoxCallback deleg = SetComboBoxText;
                cb.Invoke(deleg, cb, str);
            }
            else
            {
                cb.Text = str;
                // As with text boxes, each text write also turns the fore color back to black.
                cb.ForeColor = Color.Black;
            }
        }

        public void SetComboBoxEnable(ComboBox cb, bool flag)
        {
            if (cb.InvokeRequired && cb.IsHandleCreated)
            {
                SetComboBoxEnableCallback deleg = SetComboBoxEnable;
                cb.Invoke(deleg, cb, flag);
            }
            else
                cb.Enabled = flag;
        }

        public void SetComboBoxItem(ComboBox cb, int index, string text)
        {
            if (cb.InvokeRequired && cb.IsHandleCreated)
            {
                SetComboBoxItemCallBack deleg = SetComboBoxItem;
                cb.Invoke(deleg, cb, index, text);
            }
            else
            {
                // The index must already exist in Items; an out-of-range index throws on the UI
                // thread, and Invoke passes that exception back to the caller.
                cb.Items[index] = text;
                cb.ForeColor = Color.Black;
            }
        }

        public void SetRadioButtonCheck(RadioButton rb, bool flag)
        {
            if (rb.InvokeRequired && rb.IsHandleCreated)
            {
                SetRadioButtonCheckCallback deleg = SetRadioButtonCheck;
                rb.Invoke(deleg, rb, flag);
            }
            else
                rb.Checked = flag;
        }

        public void SetPanelEnable(Panel panel, bool flag)
        {
            if (panel.InvokeRequired && panel.IsHandleCreated)
            {
                SetPanelCallback deleg = SetPanelEnable;
                panel.Invoke(deleg, panel, flag);
            }
            else
                panel.Enabled = flag;
        }

        public string MeterFormatter(string value, int places)
        {
            // Conversion uses the current culture, so the decimal separator in value must match
            // it; a null string gives 0 and non-numeric text throws FormatException.
            double number = System.Convert.ToDouble(value);
            // A negative places value selects precision by size, giving about four significant
            // digits: 123.456 becomes "123.5", 12.3456 becomes "12.35" and 1.23456 becomes
            // "1.235". Negative numbers always fall through to three decimals.
            if (places < 0)
            {
                if (number >= 1000)
                    return System.Convert.ToInt32(number) + ".";
                if (number >= 100)
                    return number.ToString("F1");
                if (number >= 10)
                    return number.ToString("F2");
                return number.ToString("F3");
            }
            // A fixed count of zero or more decimals, for example places 2 turns "3.14159" into
            // "3.14".
            return number.ToString("F" + places);
        }
    }
}
