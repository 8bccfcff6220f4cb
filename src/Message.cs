using System;
using System.Windows.Forms;
using System.IO;

namespace S7Z {
    /// <summary>
    /// Two output channels: GUI shows modal message boxes, CLI appends plain lines to a log file.
    /// </summary>
    public static class Message {
        public static class GUI {
            public static void Information(string sMessage) {
                MessageBox.Show(sMessage, Setting.Application.sName + " - Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            public static void Error(string sMessage) {
                MessageBox.Show(sMessage, Setting.Application.sName + " - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            public static DialogResult Question(string sMessage) {
                return MessageBox.Show(sMessage, Setting.Application.sName + " - Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
        }

        public static class CLI {
            public static void Information(string sMessage) {
                // Month and day are not zero-padded, so a March 5 run writes to "2024-3-5.log".
                string sDate = DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day;
                // AppendText creates the file when absent and adds to it otherwise, so repeated
                // calls on one day share one log.
                // Each call opens and closes the file, so every message reaches disk before the
                // next call.
                using (StreamWriter objSW = File.AppendText(Setting.Paths.sS7Z + "/Output/" + sDate + ".log")) {
                    objSW.WriteLine(sMessage);
                    objSW.Close();
                }
            }
        }
    }
}
