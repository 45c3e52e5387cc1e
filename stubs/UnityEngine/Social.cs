// Stand-in for Unity's Social (the platform's achievement service can't be had here):
// keeps each report in order and answers the callback.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Each report: the achievement's id and its progress.
        /// </summary>
        public static readonly List<KeyValuePair<string, double>> Reports = new List<KeyValuePair<string, double>>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reports.Add(new KeyValuePair<string, double>(achievementID, progress));
            // Always true here, while Unity passes false when a report fails.
            callback(true);
        }
    }
}
