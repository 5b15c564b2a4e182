/*
 * Chooses whether a zlib stream compresses (0) or decompresses (1).
 */
namespace Ionic.Zlib
{
  public enum CompressionMode { Compress = 0, Decompress = 1 }
}
