namespace Game.Params
{
    /// <summary>
    /// Marks a field that holds the name of a graphics viewport (for the params editor).
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class ViewportNameAttribute : System.Attribute
    {
    }
}
