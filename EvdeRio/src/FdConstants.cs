namespace EvdeRio
{
    /// <summary>
    /// Differs from FDConstants only by case. Both are in the EvdeRio namespace, which is allowed
    /// because C# names are case-sensitive.
    /// </summary>
    public static class FdConstants
    {
        //Intent and Preference keys
        public const string IN_APP_MESSAGES = "in_app_messages";
    }
}
