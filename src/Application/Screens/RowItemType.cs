/*
 * Names the row item kinds: NONE is the 0 default and SEPARATOR is 1.
 */
namespace Telretor.Application.Screens
{
    public enum RowItemType
    {
        NONE = 0,
        SEPARATOR,
    }
}
