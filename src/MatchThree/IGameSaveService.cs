/*
 * Two save operations; omitted arguments default to false, and groupId to 0.
 */
namespace MatchThree {
    public interface IGameSaveService
    {
        void SaveGame(bool includeLevel = false);
        void ContinueGameSave(bool newGame = false, int groupId = 0);
    }
}
