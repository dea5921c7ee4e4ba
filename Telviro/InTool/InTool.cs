/*
 * Interprets a line-based script one command at a time for a fiscal-printer service. ReadFile or
 * PassFile loads the lines and resets labels, variables and position. NextLine then walks forward
 * from currentLine: it expands {…} expressions through parseSpecialBrackets and
 * HandleSpecialCommand, handles '*' directives and [label] lines itself, and returns either a
 * printer command string or a control keyword such as SUMM, HOLD, TOWAR or EJWAIT;ms. Plain text
 * lines are wrapped into an ESC MFB … ESC MFE command, and parseAllowedSpaces marks spaces inside
 * apostrophes with '~'. Labels with their loop counters and the auto variables persist across
 * NextLine calls until the next load, and many steps append a text to a message list that the
 * caller reads and clears.
 */
using System;
using System.IO;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
namespace Telviro.InTool
{
    /// <summary>
    /// Klasa przetważająca plik inTool-a do formatu serwisowego
    /// </summary>
    public class InTool
    {
        /// <summary>
        /// Tekst wczytanego pliku
        /// </summary>
        private string[] inFile;
        /// <summary>
        /// Lista labeli
        /// </summary>
        private List<InLabel> inLabels;
        /// <summary>
        /// Lista automatycznych zmiennych
        /// </summary>
        private List<InAutoVariable> inVariables;
        /// <summary>
        /// Zero-based index of the next line NextLine reads. LOOP, GOTO and STOP set it directly,
        /// and after the last line it can end up beyond LineCount.
        /// </summary>
        private int currentLine;
        /// <summary>
        /// Pause in milliseconds that NextLine applies before returning from its bottom path.
        /// *GLOBALWAIT sets it, it is not reset by ReadFile or PassFile, and NoWait does not skip
        /// it.
        /// </summary>
        private int GlobalWait;
        /// <summary>
        /// Ustawia wiadomość
        /// </summary>
        private string Msg { set { msgList.Add(value); } }
        /// <summary>
        /// Zwraca prawdę jeżeli wiadomość jest dostępna
        /// </summary>
        public bool MsgAvailable { get { return msgList.Count > 0; } }
        /// <summary>
        /// Messages in the order they were added; the list keeps growing until ClearMsg is called.
        /// </summary>
        private List<string> msgList;
        /// <summary>
        /// Zwraca aktualną linijkę
        /// </summary>
        public int CurrentLine { get { return currentLine; } }
        /// <summary>
        /// Zwraca ilość linijek
        /// </summary>
        public int LineCount { get { return inFile.Length; } }
        /// <summary>
        /// Zwraca prawdę jeżeli plik nie jest wczytany lub został przetworzony do końca
        /// </summary>
        public bool FinishedFile { get { return !(inFile == null || currentLine < LineCount) || inFile == null; } }
        /// <summary>
        /// Nie czekaj na wait
        /// </summary>
        public bool NoWait;
        /// <summary>
        /// One generator per instance, shared by all RAND expressions.
        /// </summary>
        Random rng = new Random();
        /// <summary>
        /// Starts with no file, so FinishedFile is true. LineCount and NextLine need ReadFile or
        /// PassFile to have been called first.
        /// </summary>
        public InTool()
        {
            inFile = null;
            inLabels = new List<InLabel>();
            inVariables = new List<InAutoVariable>();
            msgList = new List<string>();
        }
        /// <summary>
        /// Przechodzi do początku pliku
        /// </summary>
        public void GoToStart()
        {
            if (inFile != null)
                currentLine = 0;
        }
        /// <summary>
        /// Przechodzi do końca pliku
        /// </summary>
        public void GoToEnd()
        {
            if (inFile != null)
                currentLine = LineCount;
        }
        /// <summary>
        /// Zmniejsza wychodzącą linijke
        /// </summary>
        public void RollBackLine()
        {
            // Clamped at zero so that repeated rollbacks cannot produce a negative index.
            currentLine--;
            if (currentLine < 0)
                currentLine = 0;
        }
        /// <summary>
        /// Zwiększa wychodzącą linijke
        /// </summary>
        public void SkipLine()
        {
            // There is no upper bound here; a position at or past the end just makes NextLine
            // return "".
            currentLine++;
        }
        /// <summary>
        /// Czyści wszystkie wiadomości
        /// </summary>
        public void ClearMsg()
        {
            msgList.Clear();
        }
        public List<string> GetMessages()
        {
            // Returns the internal list itself, so ClearMsg also empties a list the caller already
            // holds.
            return msgList;
        }
        /// <summary>
        /// Czyta plik z podanej ścieżki
        /// </summary>
        /// <param name="Path">Ścieżka do pliku</param>
        /// <returns></returns>
        public bool ReadFile(string Path)
        {
            try
            {
                // ReadAllLines throws before the assignment, so on failure the previous file,
                // labels and position stay as they were.
                inFile = File.ReadAllLines(Path);
                inLabels = new List<InLabel>();
                inVariables = new List<InAutoVariable>();
                currentLine = 0;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Przekazuje plik do przetworzenia
        /// </summary>
        /// <param name="InFile">Linijki pliku</param>
        /// <returns></returns>
        public bool PassFile(string[] InFile)
        {
            try
            {
                // Stores the caller's array reference, so later changes the caller makes to that
                // array are seen by NextLine.
                inFile = InFile;
                inLabels = new List<InLabel>();
                inVariables = new List<InAutoVariable>();
                currentLine = 0;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Zwraca następną komendę do wykonania
        /// </summary>
        /// <returns></returns>
        public string NextLine()
        {
            // Stays empty when the position is already at or past the end. Such a call still
            // pauses for GlobalWait, advances currentLine and returns "".
            string ret = "";
            // Each pass does one of three things: it consumes an internal line and continues; it
            // returns a control keyword after already stepping past the line; or it breaks with a
            // printer command while currentLine still points at that line.
            while (currentLine < LineCount)
            {
                ret = inFile[currentLine];
                if (ret == "")
                {
                    currentLine++;
                    continue;
                }
                // Only leading spaces are stripped; other leading whitespace stays and affects the
                // checks below.
                if (ret[0] == ' ')
                {
                    ret = ret.TrimStart(' ');
                    if(ret == ""){
                        currentLine++;
                        continue;
                    }
                }
                try
                {
                    // Braces are expanded before the line is classified, so an expansion can
                    // itself form a label, a directive or a printer command. An exception here
                    // leaves ret as the trimmed line with its braces intact.
                    ret = parseSpecialBrackets(ret);
                }
                catch
                {
                }
                // An expansion can yield "", for example with mismatched braces or an expression
                // that evaluates to nothing, and such a line is skipped.
                if (ret == "")
                {
                    currentLine++;
                    continue;
                }
                if (ret[0] == '[')//label
                {
                    // Only a line ending in ']' is registered. Text keeps the brackets, for
                    // example "[A]", and that is the form LOOP matches against.
                    if (ret[ret.Length - 1] == ']')
                    {
                        var label = ret;
                        if (inLabels.Exists(x => x.Text == label) == false)
                        {
                            inLabels.Add(new InLabel(label, currentLine));
                            Msg = "InTool Label: " + label;
                            ;
                        }
                        else if (inLabels.Find(x => x.Text == label).LoopCount == -1)
                        {
                            inLabels.Remove(inLabels.Find(x => x.Text == label));
                            inLabels.Add(new InLabel(label, currentLine));
                            Msg = "InTool Label: " + label;
                        }
                        ret = "";
                    }
                    // Label lines are never returned to the caller.
                    currentLine++;
                    continue;
                }
                else if (ret[0] == '*')//komenda wewnętrzna
                {
                    // Directives are matched on fixed-width substrings after '*', grouped by
                    // minimum length. For example "*TOWAR" fails every 4-character check ("TOWA")
                    // and is only matched in the 6-character group.
                    if (ret.Length >= 5)
                    {
                        if (ret.Substring(1, 4) == "WAIT")//czeka XXX milisekund
                        {
                            int czas = 0;
                            try
                            {
                                // Takes the first run of digits after the keyword, so "*WAIT 250"
                                // waits 250 ms. With no digits, or a number too large for int,
                                // Parse throws and the wait is 0.
                                czas = Int32.Parse(Regex.Match(ret.Substring(5), @"\d+").Value);
                            }
                            catch
                            {
                                czas = 0;
                            }
                            // NoWait skips only the sleep; the line is still consumed.
                            if (NoWait == false)
                                Thread.Sleep(czas);
                            currentLine++;
                            ret = "";
                            continue;
                        }
                        if (ret.Substring(1, 4) == "SUMM")//zakoń iteme i zrób summary - wyślij rozkaz do zakończenia toawaru
                        {
                            currentLine++;
                            Msg = "InTool AutoTotal";
                            // Control keywords return at once, so they skip the GlobalWait pause,
                            // the final increment and parseAllowedSpaces; currentLine was advanced
                            // above.
                            return "SUMM";
                        }
                        if (ret.Substring(1, 4) == "LOOP")//pętlowanie [label] <liczba pętli> lub [label] (pętla nieskończona jeżeli nie ma liczby)
                        {
                            string label = "";
                            int count = -1;
                            bool InfinityLoop = false;
                            // The label must be word characters inside brackets, and only the
                            // first match counts: "*LOOP [A] 3" gives "[A]".
                            Match match = Regex.Match(ret, @"\[\w+\]");
                            if (match.Success == false)
                            {
                                currentLine++;
                                ret = "";
                                continue;
                            }
                            label = match.Value;
                            // The count is looked for only after the label is removed, so digits
                            // in the label name are not taken. "*LOOP [A1] 3" gives 3, not 1.
                            match = Regex.Match(ret.Replace(label, string.Empty), @"\d+");
                            if (match.Success == false)
                            {
                                InfinityLoop = true;
                                // With no number the loop has no end and repeats until something
                                // else moves the position, such as *STOP or *GOTO in the body.
                                count = -2;
                            }
                            else
                            {
                                count = Int32.Parse(match.Value);
                            }
                            if (label != "" && count != -1)
                            {
                                // Only labels NextLine has already passed are known, so the label
                                // must be read before the LOOP line. Otherwise the directive is
                                // skipped at the bottom.
                                if (inLabels.Exists(x => x.Text == label))
                                {
                                    InLabel inl = inLabels.Find(x => x.Text == label);
                                    if (InfinityLoop)
                                    {
                                        // Jumps to the label's own index, so the next pass reads
                                        // the label line again before the body.
                                        currentLine = inl.Line;
                                        Msg = "InTool Infinite Loop: " + label;
                                    }
                                    else if (inl.LoopCount == 1 || count <= 1)
                                    {
                                        // Counted loop: the body runs count times in total. For
                                        // *LOOP [A] 3 the first pass sets LoopCount to 2 and
                                        // jumps, the second lowers it to 1 and jumps, and the
                                        // third sees 1, resets it to -1 and falls through. A count
                                        // of 1 or 0 never jumps.
                                        inl.LoopCount = -1;
                                        currentLine++;
                                    }
                                    else if (inl.LoopCount == -1)
                                    {
                                        inl.LoopCount = count - 1;
                                        currentLine = inl.Line;
                                        Msg = "InTool Loop: " + label + " " + inl.LoopCount;
                                    }
                                    else if (inl.LoopCount == 0)
                                    {
                                        // A stored count of 0 ends the loop the same way as 1 and
                                        // returns the label to idle.
                                        inl.LoopCount = -1;
                                        currentLine++;
                                    }
                                    else if (inl.LoopCount > 0)
                                    {
                                        inl.LoopCount = inl.LoopCount - 1;
                                        currentLine = inl.Line;
                                        Msg = "InTool Loop: " + label + " " + inl.LoopCount;
                                    }
                                    // InLabel is a class, so the changes made through inl are
                                    // already in the stored object; removing and re-adding it only
                                    // moves the entry to the end of the list.
                                    inLabels.Remove(inLabels.Find(x => x.Text == label));
                                    inLabels.Add(inl);
                                    ret = "";
                                    continue;
                                }
                            }
                            currentLine++;
                            ret = "";
                            continue;
                        }
                        if (ret.Substring(1, 4) == "STOP")//skacz do końca pliku
                        {
                            // Moves past the last line; the loop then exits and the call returns
                            // "".
                            currentLine = LineCount;
                            ret = "";
                            continue;
                        }
                        if (ret.Substring(1, 4) == "GOTO")//Skacz do linijki o podanym nr
                        {
                            // Takes the first run of digits as a 1-based line number: "*GOTO 12"
                            // moves to index 11.
                            Match match = Regex.Match(ret, @"\d+");
                            if (match.Success == false)
                            {
                                currentLine++;
                                continue;
                            }
                            int numer = Int32.Parse(match.Value);
                            // A number out of range, or one pointing at this same line, is ignored
                            // and reading continues with the next line.
                            if (numer >= 1 && numer <= LineCount && numer - 1 != currentLine)
                            {
                                currentLine = numer - 1;
                                Msg = "InTool GoTo " + numer;
                                ret = "";
                                continue;
                            }
                            currentLine++;
                            continue;
                        }
                        // Both spellings produce the same HOLD keyword.
                        if (ret.Substring(1, 4) == "HOLD" || ret.Substring(1, 4) == "HLD*")
                        {
                            currentLine++;
                            Msg = "InTool Hold";
                            return "HOLD";
                        }
                    }
                    if (ret.Length >= 6)
                    {
                        if (ret.Substring(1, 5) == "TOWAR")//automatycznie generuje itemy Hold,stop,total - wyślij rozkaz do wygeneerowania itemu
                        {
                            currentLine++;
                            Msg = "InTool AutoItem";
                            return "TOWAR";
                        }
                        // This check sits inside the length-6 group, so a bare "*TEXT" is skipped
                        // without a message. Everything after the keyword, including the leading
                        // space, goes into the message.
                        if (ret.Substring(1, 4) == "TEXT")//Wyświetla tekst podany po spacji
                        {
                            Msg = "InTool Text: " + ret.Substring(5);
                            currentLine++;
                            ret = "";
                            continue;
                        }
                    }
                    if (ret.Length >= 7)
                    {
                        // An alias for *SUMM that returns the same keyword.
                        if (ret.Substring(1, 6) == "TOTAL*")//zakończ item i zrób summary - wyślij rozkaz do zakończenia towaru
                        {
                            currentLine++;
                            Msg = "InTool AutoTotal";
                            return "SUMM";
                        }
                        if (ret.Substring(1, 6) == "EJWAIT")//czeka XXX milisekund i wysyła rozkaz oczekiwania na EJ
                        {
                            int czas = 0;
                            try
                            {
                                // "*EJWAIT 300" waits 300 ms unless NoWait is set, then returns
                                // "EJWAIT;300" so the caller can hold on to the duration.
                                czas = Int32.Parse(Regex.Match(ret.Substring(5), @"\d+").Value);
                            }
                            catch
                            {
                                czas = 0;
                            }
                            if (NoWait == false)
                                Thread.Sleep(czas);
                            currentLine++;
                            Msg = "InTool EJ Wait";
                            ret = "";
                            return "EJWAIT;" + czas;
                        }
                    }
                    // "*GLOBALWAIT 100" sets a 100 ms pause for later calls. A value of 0, or no
                    // digits at all, turns the pause off because of the GlobalWait > 0 check.
                    if (ret.Length >= 11 && ret.Substring(1, 10) == "GLOBALWAIT")
                    {
                        int czas = 0;
                        try
                        {
                            czas = Int32.Parse(Regex.Match(ret.Substring(5), @"\d+").Value);
                        }
                        catch
                        {
                            czas = 0;
                        }
                        GlobalWait = czas;
                        currentLine++;
                        ret = "";
                        continue;
                    }
                    // An unrecognised '*' directive is skipped without any message.
                    ret = "";
                    currentLine++;
                    continue;
                }
                else if ((ret.Length >= 3 && ret.Substring(0, 3) == "ESC") || (ret.Length >= 5 && ret.Substring(0, 5) == "=0x1B"))//komenda do fiskalki
                {
                    // Lines starting with ESC or =0x1B are passed to the printer as they are,
                    // apart from the apostrophe handling at return.
                    break;
                }
                else//tekst do wybicia jako zwykły item
                {
                    // Any other text becomes an item command: "Bread 2.50" becomes "ESC MFB Bread
                    // 2.50 ESC MFE".
                    ret = "ESC MFB " + ret + " ESC MFE";
                    break;
                }
            }
            // This pause also applies when the call returns "" at the end of the file.
            if (GlobalWait > 0)
            {
                Thread.Sleep(GlobalWait);
            }
            // Steps past the emitted line. At the end of the file this leaves currentLine one
            // beyond LineCount, which FinishedFile still treats as finished.
            currentLine++;
            return parseAllowedSpaces(ret);
        }
        /// <summary>
        /// Parsuje spacje w danej linjie. Jeżeli widzi apostrof zamienia spacje na znak ~
        /// </summary>
        /// <param name="rozkaz">Rozkaz do spasowania</param>
        /// <returns></returns>
        string parseAllowedSpaces(string rozkaz)
        {
            if (rozkaz == "") return rozkaz;
            // Apostrophe positions are collected in an array that grows by one slot per hit; the
            // spare slot is trimmed after the scan.
            var tmpList = new int[1];
            int j = 0;
            for (int i = 0; i < rozkaz.Length; i++)
            {
                if (rozkaz[i] == '\'')
                {
                    tmpList[j] = i;
                    j++;
                    Array.Resize<int>(ref tmpList, tmpList.Length + 1);
                }
            }
            Array.Resize<int>(ref tmpList, tmpList.Length - 1);
            if (tmpList.Length == 0) return rozkaz;
            // An unpaired apostrophe drops the whole command, and "" is returned.
            if (tmpList.Length % 2 != 0)
            {
                rozkaz = "";
                return rozkaz;
            }
            // Pairs are taken in order: 1st with 2nd, 3rd with 4th. The replacement keeps the
            // string length, so the stored indices stay valid. "ESC MFB 'A B' ESC MFE" becomes
            // "ESC MFB 'A~B' ESC MFE".
            for (int i = 0; i < tmpList.Length; i += 2)
            {
                int start = tmpList[i] + 1;
                int lenght = tmpList[i + 1] - tmpList[i] - 1;
                var text = rozkaz.Substring(start, lenght);
                rozkaz = rozkaz.Remove(start, lenght);
                rozkaz = rozkaz.Insert(start, text.Replace(' ', '~'));
            }
            return rozkaz;
        }
        /// <summary>
        /// Parsuje znaki specjalne { }
        /// </summary>
        /// <param name="line">Linijka do parsowania</param>
        /// <returns></returns>
        public string parseSpecialBrackets(string line)
        {
            if (line == "") return line;
            // Records the position and the character of each brace so that both their count and
            // their order can be checked.
            var tmpList = new int[1];
            var messList = new char[1];
            int j = 0;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '{' || line[i] == '}')
                {
                    tmpList[j] = i;
                    messList[j] = line[i];
                    j++;
                    Array.Resize<int>(ref tmpList, tmpList.Length + 1);
                    Array.Resize<char>(ref messList, messList.Length + 1);
                }
            }
            Array.Resize<int>(ref tmpList, tmpList.Length - 1);
            Array.Resize<char>(ref messList, messList.Length - 1);
            if (tmpList.Length == 0) return line;
            // An odd number of braces leaves the line unchanged, with its braces still in it.
            if (tmpList.Length % 2 != 0)
            {
                return line;
            }
            // Braces must alternate { then }. Nested or reversed ones, such as "{{}}" or "}{",
            // return "" and so drop the line in NextLine.
            for (int i = 0; i < messList.Length; i += 2)
            {
                if (messList[i] != '{' || messList[i + 1] != '}')
                {
                    line = "";
                    return line;
                }
            }
            // With several pairs only the first is expanded, and then the line is rescanned
            // recursively, because the replacement text changes the positions of the later braces.
            // "{n;+;1;1}-{RAND;1;6}" expands the left expression first.
            if (tmpList.Length > 2)
            {
                int i = 0;
                int start = tmpList[i];
                int lenght = tmpList[i + 1] - tmpList[i] + 1;
                var res = HandleSpecialCommand(line.Substring(start, lenght));
                line = line.Remove(start, lenght);
                line = line.Insert(start, res);
                line = parseSpecialBrackets(line);
            }
            else
            {
                int i = 0;
                int start = tmpList[i];
                int lenght = tmpList[i + 1] - tmpList[i] + 1;
                var res = HandleSpecialCommand(line.Substring(start, lenght));
                line = line.Remove(start, lenght);
                line = line.Insert(start, res);
            }
            return line; ;
        }
        /// <summary>
        /// Receives one "{...}" group including its braces and returns the text that replaces it.
        /// </summary>
        string HandleSpecialCommand(string command)
        {
            command = command.Substring(1, command.Length - 2);
            // Without a ';' the inner text is returned with the braces removed: "{abc}" becomes
            // "abc".
            if (command != "" && command.Contains(';'))
            {
                var commandParams = command.Split(';');
                // Fewer than three fields gives "" through the else branch below.
                if (commandParams.Length >= 3)
                {
                    // The keyword is compared in upper case, so "rand" also works; variable names,
                    // however, are compared exactly.
                    switch (commandParams[0].ToUpper())
                    {
                        case "RAND"://RAND;start wartosc;stop wartosc;opcjonalna nazwa do zapisania
                            {
                                int start, stop;
                                // When both bounds are integers the range is inclusive and
                                // reversed bounds are swapped, so "{RAND;6;1}" gives a value from
                                // 1 to 6.
                                if (Int32.TryParse(commandParams[1], out start) && Int32.TryParse(commandParams[2], out stop))
                                {
                                    if (start > stop)
                                    {
                                        int q = stop;
                                        stop = start;
                                        start = q;
                                    }
                                    int result = rng.Next(start, stop + 1);
                                    // An optional fourth field saves the result as a variable with
                                    // step 0, replacing any variable of the same name. A later
                                    // counter expression with that name then continues from this
                                    // value.
                                    if (commandParams.Length >= 4)
                                    {
                                        if (inVariables.Exists(inv => inv.label == commandParams[3]))
                                        {
                                            inVariables.Remove(inVariables.Find(inv => inv.label == commandParams[3]));
                                        }
                                        inVariables.Add(new InAutoVariable(commandParams[3], result, 0, false));
                                    }
                                    return result.ToString();
                                }
                                else
                                {
                                    // Otherwise the codes of the first characters are used and a
                                    // character is returned, so "{RAND;a;z}" gives a lowercase
                                    // letter. An empty field throws here, and NextLine catches the
                                    // exception.
                                    start = commandParams[1][0];
                                    stop = commandParams[2][0];
                                    if (start > stop)
                                    {
                                        int q = stop;
                                        stop = start;
                                        start = q;
                                    }
                                    int result = rng.Next(start, stop + 1);
                                    if (commandParams.Length >= 4)
                                    {
                                        if (inVariables.Exists(inv => inv.label == commandParams[3]))
                                        {
                                            inVariables.Remove(inVariables.Find(inv => inv.label == commandParams[3]));
                                        }
                                        inVariables.Add(new InAutoVariable(commandParams[3], result, 0, true));
                                    }
                                    return ((Char)result).ToString();
                                }
                            }
                        default:
                            {
                                // The counter form name;op;initial;step needs all four fields.
                                if (commandParams.Length <= 3) return "";
                                // Accepted operators are ++, +, --, -, *, r, R and n; any other
                                // operator gives "".
                                if ((commandParams[1] != "++" && commandParams[1] != "+" && commandParams[1] != "--"
                                    && commandParams[1] != "-" && commandParams[1] != "r" && commandParams[1] != "R"
                                    && commandParams[1] != "*" && commandParams[1] != "n"))//wrong operator
                                    return "";
                                int step;
                                // A step that is not a number gives "".
                                if (!Int32.TryParse(commandParams[3], out step)) return "";
                                InAutoVariable zmienna;
                                int value;
                                // A numeric initial value makes an integer variable; otherwise the
                                // first character's code is used and the variable is marked as a
                                // character.
                                if (Int32.TryParse(commandParams[2], out value))
                                {
                                    zmienna = new InAutoVariable(commandParams[0], value, step, false);
                                }
                                else
                                {
                                    zmienna = new InAutoVariable(commandParams[0], commandParams[2][0], step, true);
                                    value = zmienna.value;
                                }
                                // For a known name the stored variable is used, its step updated
                                // and the operator applied, and the initial field is ignored; 'n'
                                // leaves the value unchanged. On first use the initial value is
                                // returned without applying the operator, so "{cnt;+;10;5}" yields
                                // 10, then 15, then 20.
                                if (inVariables.Exists(inv => inv.label == zmienna.label))
                                {
                                    zmienna = inVariables.Find(inv => inv.label == zmienna.label);
                                    zmienna.step = step;
                                    inVariables.Remove(inVariables.Find(inv => inv.label == zmienna.label));
                                    if (commandParams[1] == "++" || commandParams[1] == "+")
                                    {
                                        zmienna.value += step;
                                    }
                                    if (commandParams[1] == "--" || commandParams[1] == "-")
                                    {
                                        zmienna.value -= step;
                                    }
                                    if (commandParams[1] == "*")
                                    {
                                        zmienna.value *= step;
                                    }
                                    if (commandParams[1] == "r" || commandParams[1] == "R")
                                    {
                                        zmienna.value = zmienna.OrginalValue;
                                    }
                                }
                                // 'R' resets the value and does not store the variable back, so
                                // the next use starts again from the initial field.
                                if (commandParams[1] != "R")
                                    inVariables.Add(zmienna);
                                // Character variables are returned as characters: "{c;+;A;1}"
                                // yields A, then B, then C.
                                if (zmienna.isChar)
                                    return ((char)zmienna.value).ToString();
                                else
                                    return zmienna.value.ToString();
                            }

                    }
                }
                else
                {
                    command = "";
                }
            }
            return command;
        }
    }
    /// <summary>
    /// Label
    /// </summary>
    public class InLabel
    {
        /// <summary>
        /// Stores the label including its brackets, for example "[A]".
        /// </summary>
        public string Text = "";
        /// <summary>
        /// Zero-based index of the label line, which is where LOOP jumps to.
        /// </summary>
        public int Line = -1;
        /// <summary>
        /// -1 means idle; a positive value is the number of jumps still left in a counted loop.
        /// </summary>
        public int LoopCount = -1;
        public InLabel(string text, int line)
        {
            Text = text;
            Line = line;
            LoopCount = -1;
        }
        public InLabel(string text, int line, int loop)
        {
            Text = text;
            Line = line;
            LoopCount = loop;
        }
    }
}
