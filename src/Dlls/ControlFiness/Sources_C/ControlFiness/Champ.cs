/*
 * Selects which activity column ExistFiness requires to hold its fixed marker value.
 */
namespace ControlFiness
{
    public enum Champ
    {
        mco,
        ssr,
        had,
        psy
    }
}
