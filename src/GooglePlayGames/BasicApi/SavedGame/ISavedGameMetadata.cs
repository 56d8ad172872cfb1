using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Metadata of one saved game. CommitUpdate needs IsOpen to be true.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this instance is open, so updates can be
        /// committed.
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename of this saved game.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// Gets the description of this saved game.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the cover image URL.
        /// </summary>
        /// <returns>The cover image URL.</returns>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the total amount of time played.
        /// </summary>
        /// <returns>The total time played.</returns>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the last time this game was modified/saved.
        /// </summary>
        /// <returns>The last modification time.</returns>
        DateTime LastModifiedTimestamp { get; }
    }
}
