/*
 * Defines numeric result codes and a disposable contract for writing indexed frame bytes.
 */
namespace App
{
  internal enum ResultCode
{
    Success=0, Pending=1, Failed=2, Cancelled=3, TimedOut=4
}
  internal interface IVideoWriter : System.IDisposable
{
    string VideoPath
{
get;
}
    void WriteFrame(byte[] frameData, uint frameIndex);

  }
}
