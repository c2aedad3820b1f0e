/*
 * Declares an exception type that only passes its message to Exception.
 */
using System;

namespace SpotGraph
{
    public class AccessTokenExpiredException : Exception
    {
        public AccessTokenExpiredException(string message) : base(message)
        {

        }

    }
}
