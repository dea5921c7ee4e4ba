namespace Simple_Tool
{
    /// <summary>
    /// Poziom dostępu użytkownika: user &lt; Service &lt; Production &lt; RnD.
    /// Hasła poziomów nie ma w źródłach, więc SetLevel nie nadaje żadnego poziomu ponad user:
    /// każde hasło zostawia poziom użytkownika.
    /// </summary>
    public class AccessControl
    {
        public enum AccessLevel { User, Service, Production, RnD }

        public AccessLevel CurrentLevel { get; private set; } = AccessLevel.User;

        /// <summary>Przełącznik Ctrl+Alt+R (GlowneOkno_KeyDown).</summary>
        public bool KeySwitch { get; set; }

        public bool IsUser { get { return CurrentLevel == AccessLevel.User; } }
        public bool IsService { get { return CurrentLevel >= AccessLevel.Service; } }
        public bool IsServiceExact { get { return CurrentLevel == AccessLevel.Service; } }
        public bool IsProduction { get { return CurrentLevel >= AccessLevel.Production; } }
        public bool IsProductionExact { get { return CurrentLevel == AccessLevel.Production; } }
        public bool IsRnD { get { return CurrentLevel == AccessLevel.RnD; } }

        // użytkownicy specjalni rozpoznawani po haśle - żadne hasło ich nie wskazuje
        public bool SpecialUserAEllefen { get { return false; } }
        public bool SpecialUserDPeltetro { get { return false; } }
        public bool SpecialUserACebula { get { return false; } }

        /// <summary>
        /// Ustawia poziom dostępu z hasła. Żadne hasło nie daje poziomu ponad user.
        /// </summary>
        public void SetLevel(string password)
        {
            CurrentLevel = AccessLevel.User;
        }
    }
}
