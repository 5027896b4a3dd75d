/// <summary>
/// Two rider roles, Driver and Passenger, valued 0 and 1 in order.
/// </summary>
public enum BikerType
{
	Driver,
	Passenger
}
