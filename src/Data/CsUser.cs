namespace LorroMex.GameHelper.Data
{
    /// <summary>
    /// Daten eines Anwenders.
    /// </summary>
    public class CsUser
    {
        /// <summary>
        /// Eindeutige ID des Anwenders.
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        } private string id;

        /// <summary>
        /// Name des Anwenders.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        } private string name;

        /// <summary>
        /// Passwort des Anwenders.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        } private string password;

        /// <summary>
        /// Gibt an, ob ein Passwort gesetzt ist.
        /// </summary>
        public bool HasPassword
        {
            get { return !string.IsNullOrEmpty(password); }
        }

        /// <summary>
        /// Der Anwender will in den Anleitungen per Du angesprochen werden.
        /// </summary>
        public bool AnredeMitDu
        {
            get { return anredeMitDu; }
            set { anredeMitDu = value; }
        } private bool anredeMitDu;

        /// <summary>
        /// Der Anwender will Sprachkommentare hören.
        /// </summary>
        public bool AnwenderWillSprachkommentare
        {
            get { return anwenderWillSprachkommentare; }
            set { anwenderWillSprachkommentare = value; }
        } private bool anwenderWillSprachkommentare;

        /// <summary>
        /// Der Anwender will Kommentare in Textform.
        /// </summary>
        public bool AnwenderWillKomentareInTextform
        {
            get { return anwenderWillKomentareInTextform; }
            set { anwenderWillKomentareInTextform = value; }
        } private bool anwenderWillKomentareInTextform;

        /// <summary>
        /// Der Anwender will Anleitungsinformationen als Text in Tipps.
        /// </summary>
        public bool AnwenderWillHilfeInTextform
        {
            get { return anwenderWillHilfeInTextform; }
            set { anwenderWillHilfeInTextform = value; }
        } private bool anwenderWillHilfeInTextform;

        /// <summary>
        /// Gibt dem Anwender eine neue eindeutige ID.
        /// </summary>
        public void CreateId()
        {
            id = System.Guid.NewGuid().ToString();
        }
    }
}
