/*
 * Tests whether a decimal equals zero, so 0.00m also counts.
 */
namespace Super.Base.Util
{
    public static class LibUtility
    {
        public static bool IsZero(decimal value)
        {
            return value == decimal.Zero;
        }
    }
}
