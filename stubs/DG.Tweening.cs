// Stand-in for the DOTween plug-in's namespace, which the scripts only import; a namespace is seen from another assembly only through a type in it.
namespace DG.Tweening
{
	internal static class DOTween
	{
	}
}
