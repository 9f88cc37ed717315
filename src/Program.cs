/*
 * Starts the program with the Converter window as its main form.
 */
using System;
using System.Windows.Forms;

namespace AutonautsTextFormater {
    internal static class Program {
        [STAThread]
        private static void Main() {
            Application.Run(new Converter());
        }
    }
}
