/*
 * Keeps a folder of user-defined buttons, stored as btn*.xml files with optional btn*.in partners,
 * in step with the controls in grpRDButtons. LoadRdButtons rebuilds the group from disk, and the
 * add, edit and set-import handlers all end by calling it. A click on a user button rereads that
 * button's XML and then does one of three things: it opens a debug window, runs the .in file on a
 * new thread, or fills any <...> placeholders from a prompt and passes the command to wyslijDoDF.
 * A .stbts set file is one string of alternating file names and file contents, each followed by
 * CustomButton.FileDelimiter, and the load and save handlers read and write that layout.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Simple_Tool
{
    public partial class GlowneOkno : Form
    {
        // odświeżenie zakżdej, któregoś tabu
        private void RdEnterTab()
        {
            // wstępne wygenerowanie pozycji dla grupy przycisków
            var gridX = new ButtonAligment(3,3)
            {
                SetGapWidth = 45,
                SetVerticalGapValue = 4
            };

            // ustaw właściwe pozycje przycisków
            gridX.AlignButton(btnRDAddButton, 7, 0, ButtonAligment.ButtonSize.Normal);
            // The Edit button sits one column left of Add on the same row.
            gridX.AlignButton(btnRdEditButton, 6, 0, ButtonAligment.ButtonSize.Normal);
            // Load and Save share grid cell (5,0), one with the Narrow size and the other with
            // NarrowLow.
            gridX.AlignButton(btnRdLoadSet, 5, 0, ButtonAligment.ButtonSize.Narrow);
            gridX.AlignButton(btnRdSaveSet, 5, 0, ButtonAligment.ButtonSize.NarrowLow);

            // Entering the tab always rebuilds the user buttons from disk, so changes made to the
            // files outside the form appear here.
            this.LoadRdButtons();
         }

        // sprawdzenie czy chociaż jeden przycisk użytkownika istnieje
        // ata tabla właściwa jest tylko dla dodania nowego przycisku
        private void LoadRdButtons()
        {
            // odśwież przyciski
            this.grpRDButtons.Controls.Clear();

            // The path is built by plain concatenation, so configFolderName and ButtonFolderName
            // must carry their own separators. Every later "folderPrzyciskow + name" relies on that.
            string folderPrzyciskow = configFolderName + CustomButton.ButtonFolderName;

            // Without the folder, there are no buttons to edit or export. The group has already
            // been cleared above, so it stays empty.
            if (!System.IO.Directory.Exists(folderPrzyciskow))
            {
                this.btnRdEditButton.Enabled = false;
                this.btnRdSaveSet.Enabled = false;
                return;
            }

            // load btnXX.xml
            var btn_names =  System.IO.Directory
                .EnumerateFiles(folderPrzyciskow, "btn*.xml")
                .Select(fullFilename => System.IO.Path.GetFileName(fullFilename));

            // przygotuj pozycje na guziki
            var gridX = new ButtonAligment(3,9)
            {
                SetHorizontalGapValue = 10,
                SetVerticalGapValue = 10
            };

            // btn_names is a lazy query, so the directory is scanned here and scanned again by
            // Count() below.
            foreach(string filenameBtn in btn_names)
            {   // utwórz guziki na ekranie
                // The file name is appended straight to the folder, so a button file called
                // btnAbc.xml is loaded from the folder plus "btnAbc.xml".
                CustomButton.CustomButtonData btnFromXml = CustomButton.LoadBtnFromXML(
                    folderPrzyciskow + filenameBtn);

                // An empty Name is treated as unreadable data, and that file produces no control.
                if (btnFromXml.Name == string.Empty)
                    continue;

                var btn = new Button();
                // The control Name must match the XML Name. CustomButtonClicked rebuilds the file
                // path from it, and the Abort branch of the edit handler removes the control by
                // this key.
                btn.Name = btnFromXml.Name;
                btn.Text = btnFromXml.Text;

                // Every user button shares this one handler, which tells them apart only by the
                // sender's Name.
                btn.Click += CustomButtonClicked;

                // Normal, DoubleHeight, DoubleWidth, DoubleWidthHeight
                ButtonAligment.ButtonSize size;
                // ApperanceID picks the size. For example, 2 gives DoubleWidth and 5 gives
                // NarrowLow, and any value outside 0 to 5, such as 9, falls back to Normal.
                switch (btnFromXml.ApperanceID)
                {
                    case 1: size = ButtonAligment.ButtonSize.DoubleHeight; break;
                    case 2: size = ButtonAligment.ButtonSize.DoubleWidth; break;
                    case 3: size = ButtonAligment.ButtonSize.DoubleWidthHeight; break;

                    case 4: size = ButtonAligment.ButtonSize.Narrow; break;
                    case 5: size = ButtonAligment.ButtonSize.NarrowLow; break;

                    case 0:
                    default: size = ButtonAligment.ButtonSize.Normal; break;
                }

                // Grid coordinates come from the XML file as they stand.
                gridX.AlignButton(btn, btnFromXml.GridX, btnFromXml.GridY, size);

                // pojemnik na przyciski
                this.grpRDButtons.Controls.Add(btn);
            }

            // Count() counts the matching files, including any skipped for an empty Name, not the
            // controls actually added.
            if (btn_names.Count() > 0)
            {
                btnRdEditButton.Enabled = true;
                btnRdSaveSet.Enabled = true;
            }
            else
            {
                btnRdEditButton.Enabled = false;
                btnRdSaveSet.Enabled = false;
            }
        }

        private void btnRDAddButton_Click(object sender, EventArgs e)
        {
            // The grid image shows only while the dialog is open and is removed below whatever the
            // result.
            grpRDButtons.BackgroundImage = Properties.Resources.ST_RD_Grid;

            // globalne OK/Anuluj musi być define w konstruktorze formularza
            var window = new CustomButton(this.OK, this.Anuluj);
            window.NazwaOkna = "Nowy Przycisk";

            // set mode before show Dialog
            window.SetWindowMode(true);

            // ShowDialog blocks until the dialog closes. After OK, the whole group is reloaded
            // from disk rather than patched.
            DialogResult res = window.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.LoadRdButtons();
            }

            grpRDButtons.BackgroundImage = null;
        }

        private void btnRdEditButton_Click(object sender, EventArgs e)
        {
            grpRDButtons.BackgroundImage = Properties.Resources.ST_RD_Grid;

            // global OK/Anuluj musi być define w konstruktorze formularza
            var window = new CustomButton(this.OK, this.Anuluj);
            window.NazwaOkna = "Edytuj Przycisk";

            // set mode before show Dialog
            window.SetWindowMode(false);

            DialogResult res = window.ShowDialog();
            if (res == DialogResult.OK)
            {
                this.LoadRdButtons();
            }

            // Abort from the edit dialog means delete. The button's .xml and .in files are removed
            // along with its control.
            if (res == DialogResult.Abort)
            {
                // sciezkaBezRozszerzenia has no extension, so the same stem names both files of the pair.
                string sciezkaBezRozszerzenia = configFolderName + CustomButton.ButtonFolderName + "btn" + window.currentButton.Name;

                // Each file of the pair is checked on its own, because a button may have an .xml
                // without an .in.
                if (System.IO.File.Exists(sciezkaBezRozszerzenia+".xml"))
                {
                    System.IO.File.Delete(sciezkaBezRozszerzenia + ".xml");
                }

                if (System.IO.File.Exists(sciezkaBezRozszerzenia + ".in"))
                {
                    System.IO.File.Delete(sciezkaBezRozszerzenia + ".in");
                }

                // RemoveByKey finds the control by the Name that was set from the XML in
                // LoadRdButtons.
                grpRDButtons.Controls.RemoveByKey(window.currentButton.Name);
            }

            grpRDButtons.BackgroundImage = null;

            // This only disables the buttons. Re-enabling them is left to LoadRdButtons.
            if (grpRDButtons.Controls.Count == 0)
            {
                btnRdEditButton.Enabled = false;
                btnRdSaveSet.Enabled = false;
            }
        }

        private void CustomButtonClicked(object sender, EventArgs e)
        {
            // The as-cast gives null for any sender that is not a Button, and the method then does
            // nothing.
            System.Windows.Forms.Button btn = sender as System.Windows.Forms.Button;

            if (btn == null)
                return;

            string btns_folder = configFolderName + CustomButton.ButtonFolderName;

            // The XML is reread on every click, so the file on disk, not the control, decides what
            // is sent.
            CustomButton.CustomButtonData data = CustomButton.LoadBtnFromXML(
                btns_folder + "btn" + btn.Name + ".xml");
            // A failed read returns data whose Name differs from the control's Name, and then
            // nothing runs.
            if (data.Name != btn.Name)
            {// blad odczytu danych
                return;
            }

            // specjalny przycisk z debug
            if (data.Command == DebugUI.AdditionalUI.Keyword)
            {// przycisk debug
                var oknoDebug = new DebugUI.AdditionalUI();
                oknoDebug.Show();
                return;
            }

            if (!this.notBusy(true))
            {   // wyślij komendę tylko, gdy szuflada gotowa
                return;
            }

            // Buttons linked to an .in file never send Command. They need btnNAME.in to exist next
            // to the XML.
            if (data.inFile)
            {   // czy istnieje plik lokalny?
                if (!System.IO.File.Exists(btns_folder + "btn" + btn.Name + ".in"))
                {
                    this.UIThreadMsg("Brak połączonego pliku .in");
                    return;
                }

                // wykonaj operację INx na pliku
                this._watek = new System.Threading.Thread(() => RunIn(btns_folder + "btn" + btn.Name + ".in", null));
                _watek.Start();
                return;
            }

            // NEW - przycisk z parametryzacją
            if (data.Command == string.Empty)
            {
                // Reached only by buttons without an .in link. An empty Command leaves nothing to
                // send.
                this.UIThreadMsg("Rozkaz nie zdefiniowany");
                return;
            }

            // zastąp stringi komendy rozszerzeniami
            // string>0x4B00<
            // string:0x4B00
            var znaczniki = System.Text.RegularExpressions.Regex
                .Matches(data.Command, @"<[^<>]+>");

            // Each placeholder is text between < and > with no nested angle brackets. For
            // "X<addr>Y<len>", par is {"<addr>","<len>"}, and the brackets stay in the labels.
            if (znaczniki.Count > 0)
            {
                string[] par = znaczniki.OfType<System.Text.RegularExpressions.Match>()
                    .Select(m => m.Value)
                    .ToArray();

                oknoInput oknoParametrow = new oknoInput(
                    this.OK, this.Anuluj);

                oknoParametrow.NazwaOkna = "Podaj parametry";
                oknoParametrow.Labels = par;
                // One text field is made per placeholder, in the order the placeholders appear.
                oknoParametrow.InputCollection = par.Select(p => oknoInput.Type.txt).ToArray();

                // Cancelling the prompt sends nothing.
                if (oknoParametrow.ShowDialog() != DialogResult.OK)
                {   // anulowanie
                    return;
                }

                string rozkaz = data.Command;
                // Field i + 1 holds the answer for par[i]. Replace swaps every occurrence, so for a
                // duplicated placeholder the first answer wins.
                for (int i = 0; i < par.Length; i++)
                    rozkaz = rozkaz.Replace(par[i], oknoParametrow.GetStringParam(i + 1));

                // "0x" becomes "=0x" only after substitution, so hex typed by the user is prefixed
                // too. For example, "A:0x4B00" is sent as "A:=0x4B00". Commands without
                // placeholders get the same rewrite below.
                this.wyslijDoDF(rozkaz.Replace("0x", "=0x"));
                return;
            }

            // stary przycisk
            this.wyslijDoDF(data.Command.Replace("0x", "=0x"));
        }

        private void btnRdLoadSet_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when buttons are on screen, because the import deletes
            // every existing button file.
            if (grpRDButtons.Controls.Count > 0)
            {
                DialogResult ask = this.UIThredMsgYesNo(
                    "Wczytanie nowego zestawu przycisków usunie obecne przyciski.\nCzy na pewno chcesz kontynuować?",
                    "");

                if (ask != DialogResult.Yes)
                    return;
            }

            var dialogOtworz = new OpenFileDialog();
            dialogOtworz.Filter = "ST Buttons|*.stbts|All Files|*.*";

            if (dialogOtworz.ShowDialog() != DialogResult.OK)
                return;

            string dstDir = configFolderName + CustomButton.ButtonFolderName;
            // The folder is created here so that a first import can write into it.
            if (!System.IO.Directory.Exists(dstDir))
            {
                System.IO.Directory.CreateDirectory(dstDir);
            }

            string dataBtns = System.IO.File.ReadAllText(dialogOtworz.FileName);

            // check for delimiter
            if (!dataBtns.Contains(CustomButton.FileDelimiter))
            {
                // A file with no delimiter cannot be a button set.
                this.UIThreadMsg("Niepoprawny zestaw przycisków");
                return;
            }

            // split xml files - buttons
            var splt = dataBtns.Split(new string[] { CustomButton.FileDelimiter },
                System.StringSplitOptions.RemoveEmptyEntries);

            // check array eveness
            if (splt.Length % 2 != 0)
            {
                // Save ends the text with a delimiter, and RemoveEmptyEntries drops the empty
                // piece after it. A valid set therefore splits into name, content, name, content,
                // and so on. For example, "btnA.xml|X|btnA.in|Y|" gives 4 pieces.
                this.UIThreadMsg("Niepoprawny zestaw przycisków");
                return;
            }

            // nazwy plików muszą wskazywać pliki w folderze przycisków
            for (int i = 0; i < splt.Length; i += 2)
            {
                // Every name must be a bare file name: not empty, not "." or "..", and free of
                // invalid file-name characters. All names are checked before ClearRdButtons, so a
                // rejected set leaves the current files untouched.
                if (!IsButtonFileName(splt[i]))
                {
                    this.UIThreadMsg("Niepoprawny zestaw przycisków");
                    return;
                }
            }

            // przed wczytaniem usunąć wcześniejsze guziki
            this.ClearRdButtons();

            // save each button
            for (int i = 0; i < splt.Length; i += 2)
            {
                // i + 0 = nazwa plika
                // i + 1 = zawartość pliku
                if (splt[i].Contains(".xml"))
                {   // XML files - ENCODING : CP1250
                    // The split between .xml and .in files matches the encodings used when the set
                    // is saved. A written name that does not match btn*.xml is stored but never
                    // loaded as a button.
                    System.IO.File.WriteAllText(dstDir + splt[i], splt[i + 1],
                        System.Text.Encoding.GetEncoding("windows-1250"));
                }
                else
                {   // IN files - ENCODING UTF-8
                    System.IO.File.WriteAllText(dstDir + splt[i], splt[i + 1]);
                }
            }

            // Reloads from disk, which also sets the enabled state of Edit and Save.
            this.LoadRdButtons();
        }

        private static bool IsButtonFileName(string name)
        {
            // Returns true only for a non-empty plain name that is neither "." nor ".." and
            // contains none of the invalid file-name characters.
            return !string.IsNullOrEmpty(name)
                && name != "." && name != ".."
                && name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
        }

        private void ClearRdButtons()
        {
            // remove all buttons files
            string dstDir = configFolderName + CustomButton.ButtonFolderName;

            // The caller makes sure the folder exists before this runs. Both patterns are deleted,
            // so files that do not start with "btn" survive.
            var btn_names = System.IO.Directory
                .EnumerateFiles(dstDir, "btn*.xml")
                .Select(fullFilename => System.IO.Path.GetFileName(fullFilename));

            foreach (string fname in btn_names)
                System.IO.File.Delete(dstDir + fname);

            btn_names = System.IO.Directory
                .EnumerateFiles(dstDir, "btn*.in")
                .Select(fullFilename => System.IO.Path.GetFileName(fullFilename));

            foreach (string fname in btn_names)
                System.IO.File.Delete(dstDir + fname);
        }

        private void btnRdSaveSet_Click(object sender, EventArgs e)
        {
            string folderPrzyciskow = configFolderName + CustomButton.ButtonFolderName;

            // Without a button folder, nothing is exported and no message is shown.
            if (!System.IO.Directory.Exists(folderPrzyciskow))
            {
                return;
            }

            var svf = new SaveFileDialog();
            svf.Filter = "ST Buttons|*.stbts";
            svf.AddExtension = true;
            svf.DefaultExt = ".stbts";

            if (svf.ShowDialog() != DialogResult.OK)
                return;

            // load *.xml files
            string finalTxt = string.Empty;

            // xml
            var btn_names = System.IO.Directory
                .EnumerateFiles(folderPrzyciskow, "btn*.xml")
                .Select(fullFilename => System.IO.Path.GetFileName(fullFilename));

            // Each entry is written as name, delimiter, content, delimiter. That trailing
            // delimiter is what the parity check in the load handler relies on.
            foreach (string filenameBtn in btn_names)
            {
                finalTxt += filenameBtn;
                finalTxt += CustomButton.FileDelimiter;

                // XML - ENCODING : CP1250
                finalTxt += System.IO.File.ReadAllText(folderPrzyciskow + filenameBtn,
                    System.Text.Encoding.GetEncoding("windows-1250"));

                finalTxt += CustomButton.FileDelimiter;
            }


            // in
            btn_names = System.IO.Directory
                .EnumerateFiles(folderPrzyciskow, "btn*.in")
                .Select(fullFilename => System.IO.Path.GetFileName(fullFilename));

            // All .in entries follow all .xml entries. The combined text is then written with the
            // default encoding, and the load handler reads it the same way.
            foreach (string filenameBtn in btn_names)
            {
                finalTxt += filenameBtn;
                finalTxt += CustomButton.FileDelimiter;

                finalTxt += System.IO.File.ReadAllText(folderPrzyciskow + filenameBtn);
                finalTxt += CustomButton.FileDelimiter;
            }

            // finally - save file
            System.IO.File.WriteAllText(svf.FileName, finalTxt);
        }
    }
}
