/*
 * Lets a caller stop waiting on a task when a token fires: the registration completes a helper
 * task, WhenAny races it against the task, and losing the race throws OperationCanceledException
 * while the original task keeps running.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Nordafen.Extensions
{
    public static class AsyncExtensions
    {
        public static async Task<T> WithCancellation<T>(this Task<T> task, CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(s => ((TaskCompletionSource<bool>) s).TrySetResult(true), tcs))
                if (task != await Task.WhenAny(task, tcs.Task))
                    throw new System.OperationCanceledException(cancellationToken);
            return task.Result;
        }
    }
}
