namespace BrariTia.NdtAssistant.Entities
{
    /// <summary>
    /// Possible actions of one database entry.
    /// </summary>
    public enum DatabaseAction
    {
        /// <summary>
        /// Insert (new entry).
        /// </summary>
        Insert = 0,

        /// <summary>
        /// Modify (existing entry).
        /// </summary>
        Modify = 1,

        /// <summary>
        /// Delete (existing entry).
        /// </summary>
        Delete = 2,
    }
}
