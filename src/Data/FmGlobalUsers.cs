namespace LorroMex.GameHelper.Data
{
    /// <summary>
    /// Statischer Zugriff auf die Benutzerdaten.
    /// </summary>
    public class FmGlobalUsers
    {
        /// <summary>
        /// Liefert die Liste der Benutzer.
        /// </summary>
        public static CsUserCollection Users
        {
            get
            {
                // Every member here forwards to the user list in the application data, so they all
                // share the same state.
                return CsApplicationData.Data.Users;
            }
        }
        /// <summary>
        /// Gibt an, ob bereits Benutzer Namen definiert sind.
        /// </summary>
        public static bool IsUserDefined
        {
            get
            {
                return Users.IsUserDefined;
            }
        }
        /// <summary>
        /// Gibt die Anzahl der definierten Nutzer an.
        /// </summary>
        public static int NumUser
        {
            get
            {
                return Users.NumUser;
            }
        }

        /// <summary>
        /// Id des aktuell angemeldeten Nutzers. (Anmeldung erfolgt durch "Karte einstecken".
        /// </summary>
        public static string CurrentUserId
        {
            get { return Users.CurrentUserId; }
            set { Users.CurrentUserId = value; }
        }

        /// <summary>
        /// Liefert das Userobjekt zurück, das die aktuelle gesetzte Id der Benutzers
        /// enthält
        /// </summary>
        public static CsUser CurrentUser
        {
            get { return Users.CurrentUser; }
            set { Users.CurrentUser = value; }
        }

        /// <summary>
        /// Liefert das erste für die Anmeldung definierten Userobjekt zurück. 
        /// </summary>
        public static CsUser FirstUser
        {
            get { return Users.FirstUser; }
        }

        /// <summary>
        /// Der aktuelle Nutzer hat eingestellt, dass er in den Anleitungen per Du angesprochen 
        /// werden will.
        /// </summary>
        public static bool CurrentUserAnredeMitDu
        {
            get
            {
                // Null when the current id matches no user; these flags then read as false.
                return CurrentUser != null && CurrentUser.AnredeMitDu;
            }
        }

        /// <summary>
        /// Der aktuelle Nutzer hat eingestellt, dass er Sprachkommentare hören will.
        /// </summary>
        public static bool CurrentUserAnwenderWillSprachkommentare
        {
            get
            {
                return CurrentUser != null && CurrentUser.AnwenderWillSprachkommentare;
            }
        }

        /// <summary>
        /// Der aktuelle Nutzer hat eingestellt, dass er Kommentare in Textform haben will.
        /// </summary>
        public static bool CurrentUserAnwenderKommentareInTextform
        {
            get
            {
                return CurrentUser != null && CurrentUser.AnwenderWillKomentareInTextform;
            }
        }

        /// <summary>
        /// Der aktuelle Nutzer hat eingestellt, dass er Anleitungsinformationen als
        /// Text in Tipps haben will.
        /// </summary>
        public static bool CurrentUserAnwenderWillHilfeInTextform
        {
            get
            {
                return CurrentUser != null && CurrentUser.AnwenderWillHilfeInTextform;
            }
        }

        /// <summary>
        /// Legt einen neuen Benutzer an,
        /// </summary>
        /// <param name="userName">Anwendername</param>
        /// <returns>angelegter Benutzer</returns>
        public static CsUser CreateNewUser(string userName)
        {
            return Users.CreateNewUser(userName);
        }

        /// <summary>
        /// Überprüft ob Übergehene UserId noch in der Userlist bzw. ob es überhaupt eine Userlist gibt.
        /// Wenn nicht wird ggf ein default-User angelegt und der als CurrentUser festgelegt.
        /// </summary>
        internal static void CorrectCurrentUserSettings()
        {
            // Ensures at least one user exists and the current id points to a listed user.
            Users.CorrectCurrentUserSettings();
        }

        /// <summary>
        /// Ermittelt den Anzeigenamen des Benutzers.
        /// </summary>
        /// <param name="userId">ID des Benutzers</param>
        /// <returns>Name des Benutzers.</returns>
        public static string GetUser(string userId)
        {
            return Users.GetUser(userId);
        }

        /// <summary>
        /// Überprüft ob es einen User mit dieser Id in der Userlist gibt.
        /// </summary>
        /// <param name="userId">zu überprüfende Benutzer-Id.</param>
        /// <returns>true wenn Benutzer existiert.</returns>
        public static bool UserExists(string userId)
        {
            return Users.UserExists(userId);
        }

        /// <summary>
        /// Überprüft ob es ein Password gibt, das außer dem des übergebenen Users
        /// noch verwendet wird.
        /// </summary>
        /// <param name="password">zu überprüfendes Passwort</param>
        /// <param name="currentUser">zu überprüfender Nutzer</param>
        /// <returns>true wenn Passwort noch verwendet wird.</returns>
        public static bool ExistsPassword(string password, CsUser currentUser)
        {
            // The given user is skipped, so their own unchanged password does not count as taken.
            return Users.ExistsPassword(password, currentUser);
        }

        /// <summary>
        /// Sucht in der Userlist nach dem Usernamen zum Übergebenen passwort.
        /// </summary>
        /// <param name="password">Password des zu suchenden Anwenders.</param>
        /// <returns>den Id_Anwenders wenn das Password gefunden wird, sonst leerstring.</returns>
        public static CsUser FindUserFromPassword(string password)
        {
            // Returns null when no user matches, not an empty string.
            return Users.FindUserFromPassword(password);
        }

        /// <summary>
        /// Liefert die User-Daten eines Anwenders.
        /// </summary>
        /// <param name="userId">ID des Anwenders dessen User-Daten zurückgegeben werden sollen.</param>
        /// <returns>User-Daten oder null, wenn der Anwender nicht gefunden wurde.</returns>
        public static CsUser GetUserObject(string userId)
        {
            return Users.GetUserObject(userId);
        }

        /// <summary>
        /// liefert die Userdata eines Anwenders zum übergebenen Namen.
        /// </summary>
        /// <param name="name">Userdata des Anwenders mit dem übergebenen Namen.</param>
        /// <returns>Userdata oder null wenn es den Anwender nicht gibt.</returns>
        public static CsUser GetUserObjectFromName(string name)
        {
            return Users.GetUserObjectFromName(name);
        }

        /// <summary>
        /// Setztden User anhand des Usernamens.
        /// </summary>
        /// <param name="name">Name des Anwenders</param>
        /// <returns>true gdw. der Anwender exisitert.</returns>
        public static bool SetCurrentUserFromUsername(string name)
        {
            return Users.SetCurrentUserFromUsername(name);
        }

        /// <summary>
        /// Liefert alle benutzerNamen.
        /// </summary>
        /// <returns>UserListe</returns>
        public static System.Collections.Generic.List<string> GetUserNameList()
        {
            return Users.GetUserNameList();
        }
    }
}
