/*
 * Print modes numbered from 1, so a zero-initialised value matches no member.
 */
namespace SOLNOVO.CP
{
    public enum PrintType
    {
        Item = 1,
        List = 2,
        Empty = 3
    }
}
