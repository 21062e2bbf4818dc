using LorroMex.GameHelper;
using LorroMex.GameHelper.Data;

namespace GameHelperExample
{
    /// <summary>
    /// The example exercise's controller, named by its definition's GameClassName.
    /// </summary>
    public class ExampleGameController : FmGameController
    {
        public override bool IsGoodResultForFirstRun(CsPlayDataBase result, int variationId)
        {
            return result[0] >= 50;
        }
    }
}
