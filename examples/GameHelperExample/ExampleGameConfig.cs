using LorroMex.GameHelper;

namespace GameHelperExample
{
    /// <summary>
    /// The example exercise's settings, named by its definition's ConfigClassName.
    /// </summary>
    public class ExampleGameConfig : FmGameConfig
    {
        public ExampleGameConfig(string userId, string commonDirectory, string userDirectory)
            : base("Example", userId, commonDirectory, userDirectory)
        {
        }
    }
}
