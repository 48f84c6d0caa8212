// Stand-in for the DOTween tweening library: the game only imports the DG.Tweening namespace.
namespace DG.Tweening
{
    internal static class DOTweenStandIn
    {
    }
}
