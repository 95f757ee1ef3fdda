// Stand-in for DOTween's setting enums (only the values the game uses).
namespace DG.Tweening
{
	public enum Ease
	{
		Linear = 1
	}

	public enum PathType
	{
		CatmullRom = 1
	}

	public enum PathMode
	{
		Ignore = 0,
		Full3D = 1
	}

	public enum RotateMode
	{
		LocalAxisAdd = 3
	}

	public enum AxisConstraint
	{
		None = 0,
		Y = 4
	}
}
