/// <summary>
/// Two vehicle kinds, Bicycle and Motorbike, valued 0 and 1 in order.
/// </summary>
public enum VehicleType
{
	Bicycle,
	Motorbike
}
