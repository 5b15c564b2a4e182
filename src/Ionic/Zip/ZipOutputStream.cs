/*
 * Enumerations for self-extractor type and entry timestamps, plus delegates that open, write or
 * close a stream for a named entry.
 */
namespace Ionic.Zip
{
  using System.IO;
  
  public enum SelfExtractorFlavor { ConsoleApplication, WinFormsApplication }
  
  public delegate void CloseDelegate( string entryName, Stream stream );
  public delegate Stream OpenDelegate( string entryName );
  public delegate void WriteDelegate( string entryName, Stream stream );

  /// <summary>
  /// Each value is a separate bit, so formats combine, e.g. DOS | Unix gives 5.
  /// </summary>
  [System.Flags]
  public enum ZipEntryTimestamp : int { None = 0, DOS = 0x1, Windows = 0x2, Unix = 0x4, InfoZip1 = 0x8 }
}
