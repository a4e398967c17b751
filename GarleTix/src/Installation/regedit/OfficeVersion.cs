/*
 * Enumerates Office versions; values are implicit integers in declaration order, so Office2016 is
 * 1 and Office95 is 9.
 */
namespace Installation.regedit
{
    /// <summary>
    /// Office版本枚举
    /// </summary>
    public enum OfficeVersion
    {
        /// <summary>
        /// Unknown is 0, the default value of an unassigned OfficeVersion.
        /// </summary>
        Unknown,
        Office2016,
        Office2013,
        Office2010,
        Office2007,
        Office2003,
        OfficeXP,
        Office2000,
        Office97,
        Office95
    }
}
