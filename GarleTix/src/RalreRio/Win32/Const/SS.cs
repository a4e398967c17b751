/*
 * Win32 static control style bits; the private constructor stops anyone making an instance.
 */
namespace RalreRio.Win32.Const
{
    internal class SS
    {
        internal const int SS_OWNERDRAW = 0x0D;
        internal const int SS_ETCHEDHORZ = 0x00000010;
        internal const int SS_ETCHEDVERT = 0x00000011;

        private SS()
        {
        }
    }
}
