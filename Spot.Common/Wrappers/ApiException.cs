/*
 * Exception that carries a numeric status code and a content string, both set after construction.
 */
using System;

namespace Spot.Common.Wrappers
{
    public class ApiException : Exception
    {
        public int StatusCode { get; set; }

        public string Content { get; set; }
    }
}
