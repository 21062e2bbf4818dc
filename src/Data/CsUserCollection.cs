using System.Collections;
using System.Collections.Generic;
using LorroMex.GameHelper.Config;

namespace LorroMex.GameHelper.Data
{
    /// <summary>
    /// Elemente einer Anwenderliste.
    /// </summary>
    public class CsUserCollection
    {
        private string currentUserId;

        /// <summary>
        /// Liste der Element der Nutzer.
        /// </summary>
        public ArrayList UserCollection
        {
            get { return userCollection; }
            set { userCollection = value; }
        }
        /// <summary>
        /// Gibt an ob der User definiert ist.
        /// </summary>
        public bool IsUserDefined
        {
            // True as soon as any user exists, the default user included.
            get { return !(NumUser == 0); }
        }

        /// <summary>
        /// Anzahl der Benutzer definiert, die am Karten-Login-Terminal angemeldet
        /// werden können.
        /// </summary>
        public int NumUser
        {
            get
            {
                // A collection set to null counts as zero users here, while most other members
                // would throw on it.
                if (UserCollection == null) return 0;
                return UserCollection.Count;
            }
        }

        /// <summary>
        /// ID des Benutzer der am aktuell mit seiner Karte am
        /// Login-Terminal angemeldet ist.
        /// </summary>
        public string CurrentUserId
        {
            get { return currentUserId; }
            set { currentUserId = value; }
        }

        /// <summary>
        /// Anwenderdaten des aktuellen Benutzers.
        /// </summary>
        public CsUser CurrentUser
        {
            get { return GetUserObject(currentUserId); }
            set
            {
                // Assigning null leaves the current id unchanged, so there is no way to log out
                // through this setter.
                if (value != null)
                {
                    CurrentUserId = value.Id;
                }
            }
        }


        /// <summary>
        /// Liefert das erste für die Anmeldung definierten Userobjekt zurück.
        /// </summary>
        public CsUser FirstUser
        {
            get
            {
                if (NumUser != 0)
                    return userCollection[0] as CsUser;
                return null;
            }
        }
        /// <summary>
        /// Das UserArray.
        /// </summary>
        private ArrayList userCollection = new ArrayList();

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        /// <param name="userCollection">Liste der Nutzer.</param>
        public CsUserCollection(ArrayList userCollection)
        {
            this.userCollection = userCollection;
        }

        /// <summary>
        /// Standardkonstruktor zum initialisieren.
        /// </summary>
        public CsUserCollection()
        {
        }


        /// <summary>
        /// erstellt einen default-User.
        /// </summary>
        /// <returns>default-User</returns>
        public CsUser CreateDefaultUser()
        {
            // The default user gets this key as its name, which is later shown as is wherever
            // names are listed.
            return CreateNewUser("Common.AnwenderOhneNamen");
        }

        /// <summary>
        /// Legt einen neuen Benutzer an,
        /// </summary>
        /// <param name="userName">Anwendername</param>
        /// <returns>angelegter Benutzer</returns>
        public CsUser CreateNewUser(string userName)
        {
            CsUser user = new CsUser();
            user.CreateId();
            user.Name = userName;
            // Names are not checked for duplicates; name lookups return the first match.
            userCollection.Add(user);
            return user;
        }

        /// <summary>
        /// Überprüft ob Übergehene UserId noch in der Userlist bzw. ob es überhaupt eine Userlist gibt.
        /// Wenn nicht wird ggf ein default-User angelegt und der als CurrentUser festgelegt.
        /// </summary>
        internal void CorrectCurrentUserSettings()
        {
            // An empty list gets a default user first, so the fallback below always finds an entry
            // at index 0.
            if (UserCollection.Count == 0)
            {
                CreateDefaultUser();
            }

            if (!UserExists(CurrentUserId))
            {
                // An unknown or empty current id falls back to the first user in the list.
                CurrentUserId = ((CsUser)UserCollection[0]).Id;
            }
        }


        /// <summary>
        /// Ermittelt den Anzeigenamen des Benutzers.
        /// </summary>
        /// <param name="userId">ID des Benutzers</param>
        /// <returns>Name des Benutzers.</returns>
        public string GetUser(string userId)
        {
            // wenn dies in der config ausgewählt ist immer nur den Namen des eingelogten Benutzers anzeigen
            if (FmApplicationConfig.Data.HideOtherUsers && userId != CurrentUserId) return "-";

            foreach (CsUser user in userCollection)
            {
                if (user.Id == userId) return user.Name;

            }

            return string.Empty;
        }

        /// <summary>
        /// Überprüft ob es einen User mit dieser Id in der Userlist gibt.
        /// </summary>
        /// <param name="userId">zu überprüfende Benutzer-Id.</param>
        /// <returns>true wenn Benutzer existiert.</returns>
        public bool UserExists(string userId)
        {
            foreach (CsUser user in userCollection)
            {
                if (user.Id == userId) return true;
            }
            return false;
        }

        /// <summary>
        /// Überprüft ob es ein Password gibt, das außer dem des übergebenen Users
        /// noch verwendet wird.
        /// </summary>
        /// <param name="password">zu überprüfendes Passwort</param>
        /// <param name="currentUser">zu überprüfender Nutzer</param>
        /// <returns>true wenn Passwort noch verwendet wird.</returns>
        public bool ExistsPassword(string password, CsUser currentUser)
        {
            foreach (CsUser user in userCollection)
            {
                // vergleiche andere nutzer
                if (user.Id == currentUser.Id) continue;
                if (password == user.Password)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sucht in der Userlist nach dem Usernamen zum Übergebenen passwort.
        /// </summary>
        /// <param name="password">Password des zu suchenden Anwenders.</param>
        /// <returns>den Id_Anwenders wenn das Password gefunden wird, sonst leerstring.</returns>
        public CsUser FindUserFromPassword(string password)
        {
            foreach (CsUser user in userCollection)
            {
                // Users without a password are skipped, so an empty password cannot log anyone in
                // through this search.
                if ((user.HasPassword) && (user.Password == password))
                {
                    return user;
                }
            }
            return null;
        }

        /// <summary>
        /// Liefert die User-Daten eines Anwenders.
        /// </summary>
        /// <param name="userId">ID des Anwenders dessen User-Daten zurückgegeben werden sollen.</param>
        /// <returns>User-Daten oder null, wenn der Anwender nicht gefunden wurde.</returns>
        public CsUser GetUserObject(string userId)
        {
            foreach (CsUser user in userCollection)
            {
                if (user.Id == userId) return user;

            }
            return null;
        }

        /// <summary>
        /// liefert die Userdata eines Anwenders zum übergebenen Namen.
        /// </summary>
        /// <param name="name">Userdata des Anwenders mit dem übergebenen Namen.</param>
        /// <returns>Userdata oder null wenn es den Anwender nicht gibt.</returns>
        public CsUser GetUserObjectFromName(string name)
        {
            foreach (CsUser user in userCollection)
            {
                // Case-insensitive match; throws when name, or a stored user's name, is null.
                if (user.Name.ToLower() == name.ToLower()) return user;
            }
            return null;
        }

        /// <summary>
        /// Setztden User anhand des Usernamens.
        /// </summary>
        /// <param name="name">Name des Anwenders</param>
        /// <returns>true gdw. der Anwender exisitert.</returns>
        public bool SetCurrentUserFromUsername(string name)
        {
            CsUser user = GetUserObjectFromName(name);
            if (user == null) return false;

            CurrentUser = user;
            return true;
        }

        /// <summary>
        /// Liefert alle benutzerNamen.
        /// </summary>
        /// <returns>UserListe</returns>
        public List<string> GetUserNameList()
        {
            List<string> nameList = new List<string>();
            foreach (CsUser user in userCollection)
            {
                // Users with no name are left out; the result is sorted and may hold duplicates.
                if (!string.IsNullOrEmpty(user.Name))
                {
                    nameList.Add(user.Name);
                }
            }
            nameList.Sort();
            return nameList;
        }

        /// <summary>
        /// Ändert die ID des Anwenders.
        /// </summary>
        /// <param name="orgId">Original-ID.</param>
        /// <param name="newId">neue ID.</param>
        internal void ChangeUserIdInUserList(string orgId, string newId)
        {
            CsUser user = GetUserObject(orgId);
            if (user != null)
            {
                if (user.Id == orgId)
                {
                    user.Id = newId;
                }
            }

            // The current id is updated even when no user had orgId.
            if (currentUserId == orgId)
            {
                currentUserId = newId;
            }
        }

        /// <summary>
        /// Löscht alle Nutzer bis auf den einen Übergeben.
        /// </summary>
        /// <param name="userID">Nutzername der in der Liste bleiben soll.</param>
        internal void DeleteAllButThisUserFromUserlist(string userID)
        {
            int numUser = userCollection.Count;
            // Runs backwards so that RemoveAt does not shift the entries still to be checked.
            for (int i = numUser - 1; i >= 0; i--)
            {
                if (((CsUser)userCollection[i]).Id != userID)
                {
                    userCollection.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// entfernt den übergebenen User aus der Liste.
        /// </summary>
        /// <param name="userId">Userid des zu entfernenden Nutzers.</param>
        internal void RemoveUserFromUserlist(string userId)
        {
            for (int i = 0; i < userCollection.Count; i++)
            {
                if (((CsUser)userCollection[i]).Id == userId)
                {
                    userCollection.RemoveAt(i);
                    // Removes only the first match; the current id is not cleared even when it
                    // pointed to this user.
                    return;
                }
            }
        }

        /// <summary>
        /// Löscht alle Benutzer aus der Liste.
        /// </summary>
        internal void Clear()
        {
            userCollection.Clear();
        }
    }
}
