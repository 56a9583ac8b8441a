/*
 * Static helpers that set a control's Enabled, Visible or Text from any thread. Each public method
 * marshals a call to its private setter onto the control's UI thread through Control.Invoke, which
 * blocks the caller until the assignment has run.
 */
using System.Windows.Forms;

namespace WgaApp.ui
{
    public class MultiThreadedControlTools
    {
        public static void setEnabled(Control ctrl, bool enabled)
        {
            // Invoke requires the control's window handle to exist; calling it before the handle
            // is created throws InvalidOperationException.
            ctrl.Invoke((MethodInvoker)delegate
            {
                setEnabledI(ctrl, enabled);
            });
        }

        private static void setEnabledI(Control ctrl, bool enabled)
        {
            ctrl.Enabled = enabled;
        }

        public static void setVisible(Control ctrl, bool visible)
        {
            ctrl.Invoke((MethodInvoker)delegate
            {
                setVisibleI(ctrl, visible);
            });
        }

        private static void setVisibleI(Control ctrl, bool visible)
        {
            ctrl.Visible = visible;
        }

        public static void setText(Control ctrl, string txt)
        {
            ctrl.Invoke((MethodInvoker)delegate
            {
                setTextI(ctrl, txt);
            });
        }

        private static void setTextI(Control ctrl, string txt)
        {
            ctrl.Text = txt;
        }
    }
}
