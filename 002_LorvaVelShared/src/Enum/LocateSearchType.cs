/*
 * Search kinds: BRANCH is 1 and ATM follows as 2, so 0 names neither.
 */
namespace LorvaVel.Shared.Enum
{
    public enum LocateSearchType
    {
        BRANCH = 1,
        ATM
    }
}
