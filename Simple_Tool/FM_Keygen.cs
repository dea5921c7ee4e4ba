namespace Simple_Tool
{
    /// <summary>
    /// Klucz odblokowania pamięci fiskalnej z wyzwania drukarki (odpowiedź ESC '+' 's').
    /// Algorytmu klucza nie ma w źródłach i żaden klucz nie jest tworzony: Key jest pusty,
    /// więc wysłane "Km" nie niesie klucza i drukarka odmawia odblokowania.
    /// </summary>
    public class FM_Keygen
    {
        public string Key { get; private set; } = string.Empty;

        public FM_Keygen(byte[] challenge)
        {
        }
    }
}
