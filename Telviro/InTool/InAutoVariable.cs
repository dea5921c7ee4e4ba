namespace Telviro.InTool
{
    /// <summary>
    /// Zmienna automatyczna skryptu: {nazwa;op;start;krok} albo {RAND;a;b;nazwa}
    /// </summary>
    public class InAutoVariable
    {
        public string label = "";
        public int value;
        public int step;
        /// <summary>
        /// Wartość startowa, do której wracają operatory r i R
        /// </summary>
        public readonly int OrginalValue;
        /// <summary>
        /// Wartość wypisywana jako znak, a nie liczba
        /// </summary>
        public bool isChar;
        public InAutoVariable(string label, int value, int step, bool isChar)
        {
            this.label = label;
            this.value = value;
            this.step = step;
            this.isChar = isChar;
            OrginalValue = value;
        }
    }
}
