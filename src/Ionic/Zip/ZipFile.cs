/*
 * Enumerations for treating existing files on extraction and for reacting to errors, plus a
 * callback that picks a compression level from both file names.
 */
namespace Ionic.Zip
{
  public enum ExtractExistingFileAction { Throw, OverwriteSilently, DoNotOverwrite, InvokeExtractProgressEvent }
  public enum ZipErrorAction { Throw, Skip, Retry, InvokeErrorEvent }
    
  public delegate Ionic.Zlib.CompressionLevel SetCompressionCallback( string localFileName, string fileNameInArchive );
}
