using System;
using System.Windows.Forms;

namespace S7Z {
    public static class Program {
        [STAThread]
        public static void Main(string[] saArgs) {
            if (Input.Arguments.Inspect(saArgs)) {
                if (Setting.Inits.bAutoCheck) { Help.Update.Check(); }

                fMain oMain = new fMain();
                // Hidden, the operation runs before any window shows, and the window only follows without auto-exit.
                if (Setting.Inits.bHide && oMain.Start()) { return; }
                Application.Run(oMain);
            }
        }
    }
}
