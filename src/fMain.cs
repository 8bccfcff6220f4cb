/*
 * Builds the main window: a profile drop-down, buttons for the list actions and the three
 * operations, a list box of the current entries, and a read-only output box. Choosing a profile
 * writes Setting.Profiles.iActive. Each operation button stores its number in
 * Setting.Operations.iActive and calls Archive.Run, then shows 7z's output. When the window is
 * shown, the entries are listed and any command-line operation runs, unless hidden mode already
 * ran it from Main. The nested Files class wraps the dialogs used to pick list files.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace S7Z {
    public class fMain : Form {
        private ListBox lbFiles = new ListBox() { Dock = DockStyle.Fill };
        private TextBox tbOutput = new TextBox() { Dock = DockStyle.Bottom, Height = 160, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
        private ComboBox cbProfiles = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };

        public fMain() {
            FlowLayoutPanel flpTop = new FlowLayoutPanel() { Dock = DockStyle.Top, AutoSize = true };
            Text = Setting.Application.sName + " " + Setting.Application.sVersion;
            Size = new Size(720, 480);

            // Null slots are skipped, and selections are mapped back through Array.IndexOf on
            // saNames, so picking "Remote" sets iActive to 5.
            foreach (string sName in Setting.Profiles.saNames) { if (sName != null) { cbProfiles.Items.Add(sName); } }
            // This runs before the handler is attached, so the initial selection does not write
            // iActive back. An unused index selects nothing.
            cbProfiles.SelectedItem = Setting.Profiles.saNames[Setting.Profiles.iActive];
            cbProfiles.SelectedIndexChanged += (o, e) => Setting.Profiles.iActive = Array.IndexOf(Setting.Profiles.saNames, cbProfiles.SelectedItem);
            flpTop.Controls.Add(cbProfiles);

            AddButton(flpTop, "Load list", () => List.Load(new List.Info()));
            AddButton(flpTop, "Edit list", () => List.Edit(new List.Info()));
            AddButton(flpTop, "Save list", () => List.Save(new List.Info()));
            AddButton(flpTop, "Create", () => Execute(1));
            AddButton(flpTop, "Extract", () => Execute(2));
            AddButton(flpTop, "Test", () => Execute(3));

            Controls.AddRange(new Control[] { lbFiles, tbOutput, flpTop });
            Shown += (o, e) => {
                ShowFiles();
                // Hidden mode already ran the operation in Main before Application.Run, so
                // skipping it here keeps it from running twice. The window closes when Start asks
                // for auto-exit.
                if (!Setting.Inits.bHide && Start()) { Close(); }
            };
        }

        /// <summary>
        /// Runs the operation given on the command line, if any; true when the program should then end.
        /// </summary>
        public Boolean Start() {
            // Zero means no operation was given on the command line.
            if (Setting.Operations.iActive == 0) { return false; }
            // The window is repainted first, because the 7z run that follows blocks the UI thread.
            Refresh();
            if (!Execute(Setting.Operations.iActive)) { Message.GUI.Error("7z failed; see its output."); }
            return Setting.Inits.bAutoExit;
        }

        private Boolean Execute(int iOperation) {
            string sOutput = "";
            // Stored so that Archive.Run reads it; a button click replaces the operation set by
            // the command line.
            Setting.Operations.iActive = iOperation;
            // With no entries, Archive.Run is never called, and the result is false with empty
            // output.
            Boolean bDone = Setting.Inits.saFiles != null && Archive.Run(out sOutput);
            // Removing carriage returns before splitting gives one box line per output line on
            // both line-ending styles.
            tbOutput.Lines = sOutput.Replace("\r", "").Split('\n');
            return bDone;
        }

        private void AddButton(Control oParent, string sText, Func<Boolean> oAction) {
            Button oButton = new Button() { Text = sText, AutoSize = true };
            oButton.Click += (o, e) => {
                // The failure message reuses the button's caption, for example "Extract failed.".
                // The entries are then redrawn whatever the result.
                if (!oAction()) { Message.GUI.Error(sText + " failed."); }
                ShowFiles();
            };
            oParent.Controls.Add(oButton);
        }

        private void ShowFiles() {
            lbFiles.Items.Clear();
            if (Setting.Inits.saFiles != null) { lbFiles.Items.AddRange(Setting.Inits.saFiles); }
        }

        /// <summary>
        /// Dialogs for list files; each returns the chosen path, or "" when cancelled.
        /// </summary>
        public class Files {
            public string Load_Other(string sPath) { return Choose(new OpenFileDialog(), sPath); }

            public string Save_Other(string sPath) { return Choose(new SaveFileDialog(), sPath); }

            private string Choose(FileDialog oFD, string sPath) {
                oFD.InitialDirectory = sPath;
                oFD.Filter = "Lists (*.txt)|*.txt";
                oFD.DefaultExt = "txt";
                // Cancelling returns "", not null.
                return oFD.ShowDialog() == DialogResult.OK ? oFD.FileName : "";
            }
        }
    }
}
