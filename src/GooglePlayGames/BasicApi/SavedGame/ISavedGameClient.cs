/*
 * Asynchronous saved-game operations that report results through callbacks with a status code.
 * Open a file with automatic or manual conflict handling to obtain metadata, then pass that
 * metadata to ReadBinaryData or CommitUpdate.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename,
                        DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Conflicts go to conflictCallback through an IConflictResolver. completedCallback
        /// receives the final status and metadata.
        /// </summary>
        void OpenWithManualConflictResolution(string filename,
                        DataSource source,
                        bool prefetchDataOnConflict,
                        ConflictCallback conflictCallback,
                        Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Shows a picker of up to maxDisplayedSavedGames entries. The create and delete options
        /// are toggled by the two flags.
        /// </summary>
        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

        void CommitUpdate(ISavedGameMetadata metadata,
                        SavedGameMetadataUpdate updateForMetadata,
                        byte[] updatedBinaryData,
                        Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Unlike the other members, Delete takes no callback, so no completion or error status is
        /// reported.
        /// </summary>
        void Delete(ISavedGameMetadata metadata);
    }
}
