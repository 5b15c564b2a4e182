/*
 * Names zlib compression levels: 0 stores, 1 fastest, 6 default, 9 smallest.
 */
namespace Ionic.Zlib
{
  public enum CompressionLevel { None = 0, BestSpeed = 1, Default = 6, BestCompression = 9 }
}
