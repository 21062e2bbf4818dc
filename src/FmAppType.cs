namespace LorroMex.GameHelper
{
    /// <summary>
    /// Informationen über die Art der Applikation.
    /// </summary>
    public class FmAppType
    {
        /// <summary>
        /// Process-wide flag for whether the app is ad-funded; every reader shares it.
        /// </summary>
        static bool istWerbefinanziert;
        public static bool IstWerbefinanziert
        {
            get { return istWerbefinanziert; }
            set { istWerbefinanziert = value; }
        }
    }
}
