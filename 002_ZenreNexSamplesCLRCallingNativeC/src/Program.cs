/*
 * Starts the Windows Forms client by running MainForm's message loop with visual styles enabled.
 */
using System;
using System.Windows.Forms;

namespace ZenreNex.Samples.CLRCallingNative.CLRClient {
    public static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
