/*
 * Public compression strategy and flush choices, and internal block states, deflate flavors and
 * stream formats.
 */
namespace Ionic.Zlib
{
  public enum CompressionStrategy { Default = 0, Filtered = 1, HuffmanOnly = 2 }
  /// <summary>
  /// Values after None count upward: Partial 1, Sync 2, Full 3, Finish 4.
  /// </summary>
  public enum FlushType { None = 0, Partial, Sync, Full, Finish }
  
  internal enum BlockState { NeedMore = 0, BlockDone, FinishStarted, FinishDone }
  internal enum DeflateFlavor { Store, Fast, Slow }
  internal enum ZlibStreamFlavor { ZLIB = 1950, DEFLATE = 1951, GZIP = 1952 }
}
