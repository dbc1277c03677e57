/*
 * Declares a single yes-or-no query, IsBusy, that every implementing type must provide.
 */
namespace MatchThree {
    public interface IBusy {
        bool IsBusy();
    }
}
