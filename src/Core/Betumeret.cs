/*
 * Three size levels with implicit values 0 to 2, so default(Betumeret) is Normal.
 */
namespace Konverter.Core
{
    public enum Betumeret
    {
        Normal,
        Kozepes,
        Nagy
    }
}
