/// <summary>
/// A two-value enum in which yes is 0 and no is 1.
/// </summary>
public enum ShowDemoAnimation
{
	yes,
	no
}
