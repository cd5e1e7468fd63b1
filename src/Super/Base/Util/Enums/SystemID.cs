/*
 * Two system identifiers, Lombard and Auto, numbered 0 and 1.
 */
namespace Super.Base.Util.Enums
{
    public enum SystemID
    {
        Lombard,
        Auto
    }
}
