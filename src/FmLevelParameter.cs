namespace LorroMex.GameHelper
{
    /// <summary>
    /// Parameter eines Levels einer Übung.
    /// </summary>
    public class FmLevelParameter
    {
        /// <summary>
        /// Das Level.
        /// </summary>
        public int Level
        {
            get { return level; }
            set { level = value; }
        } private int level;

        /// <summary>
        /// Text unter dem Level-Limit-Schieberegler.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Level {0}", level);
        }
    }
}
