// Stand-in for HOTween (namespace Holoville.HOTween): only the PathType enum that src/ and SWS use.
namespace Holoville.HOTween
{
	/// <summary>How a path is drawn through its waypoints.</summary>
	public enum PathType
	{
		Linear,
		Curved
	}
}
