/// <summary>
/// Marks a field that holds the name of an fx object description (for the params editor).
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class FxObjectNameAttribute : System.Attribute
{
}
