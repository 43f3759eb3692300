namespace RenbeDex.Enums
{
    /// <summary>
    /// Describes options for showing a status messages.
    /// </summary>
    public enum StatusMessageAllow
    {
        /// <summary>
        /// Being first makes this zero and the default; reordering renumbers members.
        /// </summary>
        ALL,
        ONLYSUCCESS,
        ONLYERROR,
        NONE
    }
}
