namespace LorroMex.GameHelper
{
    /// <summary>
    /// Daten des Benutzers für die View.
    /// </summary>
    public class FmUserViewData
    {
        /// <summary>
        /// An empty id marks a user who is not stored yet.
        /// </summary>
        private string id = string.Empty; // das ist leer, wenn es ein neuer Benutzer ist!
        /// <summary>
        /// ID des Benutzers. Um ein neue Benutzer anzulegen kann dass Feld leer bleiben.
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        private string userName = string.Empty;
        /// <summary>
        /// Benutzername, soll um einen neuen Benutzer zu definieren überschrieben werden.
        /// Wenn der Name leer bleibt, wird der Name zum löschen eines Benutzers verwendet.
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private bool isDeleted;
        /// <summary>
        /// Gibt an, ob der Benutzer gelöscht ist. Wenn die ID nicht leer ist und der Name leer
        /// ist, wird der Benutzer ebenfalls als gelöscht betrachtet.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                // A stored user whose name was cleared also counts as deleted.
                return isDeleted || (string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Id));
            }
            set
            {
                isDeleted = value;
            }
        }

        /// <summary>
        /// Gibt an, ob ein neuer Benutzer angelegt wurde. Dazu muss die ID leer sein
        /// oder einen neuen Namen haben, sowie gelöscht sein.
        /// </summary>
        public bool IsNewUser
        {
            get
            {
                bool newUser = string.IsNullOrEmpty(Id) && !string.IsNullOrEmpty(UserName);
                // A stored user marked deleted who still has a name counts as new, so the entry is
                // created under a new id.
                bool newUserWithOldIdDeleted = (IsDeleted && !string.IsNullOrEmpty(Id) && !string.IsNullOrEmpty(UserName));

                return newUser || newUserWithOldIdDeleted;
            }
        }
    } // end of class FmUserViewData
}
