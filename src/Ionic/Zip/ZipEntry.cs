/*
 * Enumerations for zip entry handling; CompressionMethod follows ZIP method codes, and in
 * Zip64Option, Default and Never share 0, so they compare equal.
 */
namespace Ionic.Zip
{
  internal enum AddOrUpdateAction { AddOnly, AddOrUpdate }
  internal enum CryptoMode { Encrypt, Decrypt }
  public enum CompressionMethod { None = 0, Deflate = 0x08 }
  public enum EncryptionAlgorithm { None = 0, PkzipWeak = 1, Unsupported = 4 }
  public enum ZipEntrySource { None, FileSystem, Stream, ZipFile, WriteDelegate, JitStream, ZipOutputStream }
  public enum Zip64Option { Default = 0, Never = 0, AsNecessary = 1, Always = 2 }
}
