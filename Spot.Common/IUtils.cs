/*
 * Declares asynchronous helpers that run an action, a value function or a bool function. Their
 * parameters name a retry count, a retry delay and the exception types to retry on.
 */
using System;
using System.Threading.Tasks;

namespace Spot.Common
{
    public interface IUtils
    {
        Task<T> InsistentAction<T>(Func<T> action, int numberOfRetries, int delayOnRetry, params Type[] ExceptionTypesToRetry);

        Task InsistentVoidAction(Action action, int numberOfRetries, int delayOnRetry, params Type[] ExceptionTypesToRetry);

        Task<bool> InsistentBoolAction(Func<bool> action, int numberOfRetries, int delayOnRetry, params Type[] ExceptionTypesToRetry);
    }
}
