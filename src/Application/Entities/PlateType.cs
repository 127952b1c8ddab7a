/*
 * Names the plate kinds: NONE is the 0 default, TRACK is 1 and END_GAME is 2.
 */
namespace Telretor.Application.Entities
{
    public enum PlateType
    {
        NONE = 0,
        TRACK,
        END_GAME
    }
}
