// Stand-in for DG.Tweening (DOTween): the static entry points the project uses.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }
}
