/*
 * Names the game modes: NONE is 0, the default of an unset field, and ENDLESS is 1.
 */
namespace Telretor.Application.Entities
{
    public enum GameMode
    {
        NONE = 0,
        ENDLESS
    }
}
