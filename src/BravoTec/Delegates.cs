/*
 * Delegate signatures for enabling a Windows Forms control, setting its text, reporting a percent,
 * or a parameterless compression event.
 */
namespace BravoTec
{
  using System.Windows.Forms;
  
  public delegate void EnableControlDelagate( Control Ctrl, bool Enable );
  public delegate void SetProgressBarDelagate( int Percent );
  public delegate void SetTextDelagate( Control Ctrl, string Text );
  public delegate void CompressionEventHandler();
}
