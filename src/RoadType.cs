/// <summary>
/// Two road surfaces, Sand and Tarmac, valued 0 and 1 in order.
/// </summary>
public enum RoadType
{
	Sand,
	Tarmac
}
