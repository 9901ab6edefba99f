/*
 * Declares a cancellable in-flight HTTP transaction with a one-byte marshalled cancelled flag.
 */
using System.Runtime.InteropServices;
using QuaveLio.CLI;

namespace SolneNor.CLI
{
    public interface IGalretiaAsynchronousTransactionCLI 
  {
      public void Cancel();

      public bool IsCancelled { [return: MarshalAs(UnmanagedType.U1)] get; }
  }
}
