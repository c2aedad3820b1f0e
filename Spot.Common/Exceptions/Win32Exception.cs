/*
 * Defines an exception that carries a Win32 error code as an enum value. The enum's numbers are
 * standard Windows system error codes, including several network, device and logon codes. They are
 * listed out of numeric order, so code should match them by name or value.
 */
using System;

namespace Spot.Common.Exceptions
{
    public enum Win32ExceptionEnum
    {
        ERROR_SUCCESS = 0,
        ERROR_ACCESS_DENIED = 5,
        ERROR_BAD_DEV_TYPE = 66,
        ERROR_BAD_DEVICE = 1200,
        ERROR_BAD_NET_NAME = 67,
        ERROR_BAD_PROFILE = 1206,
        ERROR_BAD_PROVIDER = 1204,
        ERROR_BAD_USERNAME = 2202,
        ERROR_BUSY = 170,
        ERROR_CANCELLED = 1223,
        ERROR_CANNOT_OPEN_PROFILE = 1205,
        ERROR_DEVICE_ALREADY_REMEMBERED = 1202,
        ERROR_EXTENDED_ERROR = 1208,
        ERROR_INVALID_ADDRESS = 487,
        ERROR_INVALID_PARAMETER = 87,
        ERROR_INVALID_PASSWORD = 86,
        ERROR_LOGON_FAILURE = 1326,
        ERROR_NO_NET_OR_BAD_PATH = 1203,
        ERROR_NO_NETWORK = 1222,
        ERROR_OPEN_FILES = 2401,
        ERROR_NOT_CONNECTED = 2250,
        ERROR_DEVICE_IN_USE = 2404,
        ERROR_BAD_NETPATH = 53,
        ERROR_SESSION_CREDENTIAL_CONFLICT = 1219
    }

    public class Win32Exception : Exception
    {
        /// <summary>
        /// This is a public field set after construction, because the class declares no constructor
        /// that takes a code. It defaults to ERROR_SUCCESS (0) if never set.
        /// </summary>
        public Win32ExceptionEnum ErrorCode;
    }
}
