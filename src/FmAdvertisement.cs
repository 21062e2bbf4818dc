namespace LorroMex.GameHelper
{
    /// <summary>
    /// Gibt an, ob Werbung angezeigt wird.
    /// </summary>
    public class FmAdvertisement
    {
        /// <summary>
        /// Process-wide flag; every reader shares one value.
        /// </summary>
        static bool show;
        public static bool Show
        {
            get { return show; }
            set { show = value; }
        }
    }
}
