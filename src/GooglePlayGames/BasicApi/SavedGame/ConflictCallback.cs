/*
 * Saved-game conflict handling: the callback gets a resolver plus the metadata and bytes of two
 * versions. The handler either picks one version's metadata or commits chosen metadata with an
 * update and new data.
 */
namespace GooglePlayGames.BasicApi.SavedGame
{
    public delegate void ConflictCallback(IConflictResolver resolver,
                        ISavedGameMetadata original,
                        byte[] originalData,
                        ISavedGameMetadata unmerged,
                        byte[] unmergedData);

    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
        void ResolveConflict(ISavedGameMetadata chosenMetadata,
                        SavedGameMetadataUpdate metadataUpdate,
                        byte[] updatedData);
    }
}
