/*
 * Option values where Default and Never are both zero, so they cannot be told apart.
 */
namespace Ionic.Zip
{
  public enum ZipOption
  {
    Default     = 0x0000,
    Never       = 0x0000,
    AsNecessary = 0x0001,
    Always      = 0x0002,
  }
}
