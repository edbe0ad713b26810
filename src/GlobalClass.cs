namespace slidingTap
{
    /// <summary>
    /// Imported with using static by the activities; they use none of its members yet.
    /// </summary>
    public static class GlobalClass
    {
    }
}
