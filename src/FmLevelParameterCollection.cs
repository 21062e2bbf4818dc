using System.Collections.Generic;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Die Level einer Übung.
    /// </summary>
    public class FmLevelParameterCollection
    {
        /// <summary>
        /// Die Level; die Position in der Liste ist das Level.
        /// </summary>
        public List<FmLevelParameter> LevelCollection
        {
            get { return levelCollection; }
            set { levelCollection = value; }
        } private List<FmLevelParameter> levelCollection = new List<FmLevelParameter>();

        /// <summary>
        /// Anzahl der Level.
        /// </summary>
        public int NumLevel
        {
            get { return levelCollection.Count; }
        }
    }
}
