namespace ICSharpCode.SharpZipLib.Zip.Compression
{
    /// <summary>
    /// Values are fixed explicitly at 0, 1 and 2, so keep them unchanged when adding or reordering
    /// members.
    /// </summary>
    public enum DeflateStrategy
    {
        // Summary:
        //     The default strategy.
        Default = 0,
        //
        // Summary:
        //     The filtered strategy is intended for data produced by a filter.
        Filtered = 1,
        //
        // Summary:
        //     The Huffman only strategy.
        HuffmanOnly = 2
    }
}
