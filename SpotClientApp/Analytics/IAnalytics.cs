/*
 * Contract for an analytics backend: setup with an optional key, server, type and instance, named
 * events with a count and string properties, and session begin and end.
 */
using System;
using System.Collections.Generic;

namespace SpotClientApp.Analytics
{
    public interface IAnalytics
    {
        void Init(string appKey = null, string server = null, Type analyticsType = null, object instance = null);
        void Event(string name, int count = 1, IDictionary<string, string> properties = null);
        void SessionBegin(object activity);
        void SessionEnd();
    }
}
