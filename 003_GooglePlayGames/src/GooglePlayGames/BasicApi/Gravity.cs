/*
 * Popup placement values matching Android Gravity constants; for example, TOP | LEFT gives 48 | 3
 * = 51.
 */
namespace GooglePlayGames.BasicApi
{
    public enum Gravity
    {
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    }
}
