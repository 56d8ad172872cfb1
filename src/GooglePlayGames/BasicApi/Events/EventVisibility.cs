namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Enumeration containing the visibilities of events. Hidden events will
    /// not be displayed by the UI within games.
    /// </summary>
	public enum EventVisibility : int
    {
        /// <summary>
        /// Members start at 1, so a default-initialized EventVisibility (0) matches neither.
        /// </summary>
        Hidden = 0x1,
        Revealed = 0x2
    }
}
