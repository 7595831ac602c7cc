/// <summary>
/// An enum whose only member, Distance, has the value zero.
/// </summary>
public enum TargetEnum
{
    Distance
}
