// Stand-in for DG.Tweening (DOTween): the static entry points the project uses.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        public static int Kill(object targetOrId, bool complete = false) => targetOrId == null ? 0 : TweenManager.Kill(targetOrId, complete);
    }
}
