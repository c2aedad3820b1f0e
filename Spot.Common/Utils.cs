/*
 * Retry helpers that run a delegate up to numberOfRetries times and wait delayOnRetry milliseconds
 * between attempts. Only exceptions whose type is listed in ExceptionTypesToRetry are retried, and
 * any other exception ends the loop at once. The three variants differ in what the caller gets at
 * the end: the value, nothing, or a bool. The bool variant also retries a false result and reports
 * failures as false instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Serilog;

namespace Spot.Common
{
    public class Utils : IUtils
	{
		const int DEFAULT_NUMBER_OF_RETRIES = 5;
		const int DEFAULT_DELAY_ON_RETRY = 500;

		private ILogger Log => Serilog.Log.ForContext<Utils>();

		public async Task<T> InsistentAction<T>(Func<T> action, int numberOfRetries = DEFAULT_NUMBER_OF_RETRIES, int delayOnRetry = DEFAULT_DELAY_ON_RETRY, params Type[] ExceptionTypesToRetry)
		{
			for (var i = 1; i <= numberOfRetries; ++i)
			{
				try
				{
					return action.Invoke();
				}
				catch (Exception e) when (IsExceptionInList(e, ExceptionTypesToRetry))
				{
					// On the final attempt the retryable exception is logged and rethrown. With
					// the defaults that means five attempts separated by four 500 ms waits.
					if (i == numberOfRetries)
					{
						Log.Error(e, e.Message);
						throw;
					}
					Log.Debug($"[Insistent action: {action.Method.Name}] Number of retries: {i}\nException: {e.Message}");
				}
				catch (Exception e)
				{
					Log.Error($"[Insistent action: {action.Method.Name}]\nException: {e.Message}");
					throw;
				}
				await Task.Delay(delayOnRetry);
			}

			// Reached only when numberOfRetries is zero or negative, since every attempt otherwise
			// returns or throws.
			return default(T);
		}

		public async Task InsistentVoidAction(Action action, int numberOfRetries = DEFAULT_NUMBER_OF_RETRIES, int delayOnRetry = DEFAULT_DELAY_ON_RETRY, params Type[] ExceptionTypesToRetry)
		{
			for (var i = 1; i <= numberOfRetries; ++i)
			{
				try
				{
					action.Invoke();
					return;
				}
				catch (Exception e)
				{
					// Same rules as InsistentAction, but the check runs inside one catch block
					// instead of an exception filter.
					if (IsExceptionInList(e, ExceptionTypesToRetry))
					{
						if (i == numberOfRetries)
						{
							Log.Error(e, e.Message);
							throw;
						}
						Log.Debug($"[Insistent action: {action.Method.Name}] Number of retries: {i}\nException: {e.Message}");
					}
					else
					{
						Log.Error($"[Insistent action: {action.Method.Name}]\nException: {e.Message}");
						throw;
					}
				}
				await Task.Delay(delayOnRetry);
			}
		}


		public async Task<bool> InsistentBoolAction(Func<bool> action, int numberOfRetries = DEFAULT_NUMBER_OF_RETRIES, int delayOnRetry = DEFAULT_DELAY_ON_RETRY, params Type[] ExceptionTypesToRetry)
		{
			for (var i = 1; i <= numberOfRetries; ++i)
			{
				try
				{
					if (action.Invoke())
					{
						return true;
					}

					Log.Debug($"[Insistent bool action: {action.Method.Name}] Result false");
				}
				catch (Exception e) when (IsExceptionInList(e, ExceptionTypesToRetry))
				{
					if (i == numberOfRetries)
					{
						Log.Error(e, e.Message);
						return false;
					}

					Log.Debug($"[Insistent action: {action.Method.Name}] Number of retries: {i}\nException: {e.Message}");
				}
				catch (Exception e)
				{
					Log.Error($"[Insistent action: {action.Method.Name}]\nException: {e.Message}");
					return false;
				}
				// A false result also reaches this wait, so after a last false attempt the method
				// still waits once more before returning false.
				await Task.Delay(delayOnRetry);
			}

			return false;
		}

		private static bool IsExceptionInList(Exception e, params Type[] exceptionTypes)
		{
			foreach (var exceptionType in exceptionTypes)
			{
				// The types are compared exactly, so a subclass of a listed exception type is not
				// retried.
				if (e.GetType() == exceptionType)
				{
					return true;
				}
			}

			return false;
		}
	}
}
