// Stand-in for Chilkat: the charset converter, of which the callers only ask the unlock state.
namespace Chilkat
{
    public class Charset : ComponentBase
    {
    }
}
