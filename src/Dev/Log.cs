/*
 * Forwards debug messages and exceptions to Unity's console through Debug.Log and
 * Debug.LogException, adding nothing else.
 */
using System;
using UnityEngine;

namespace Dev
{
    /// <summary>
    /// 日志，输出到Unity的控制台
    /// </summary>
    public static class Log
    {
        public static void D(string message)
        {
            Debug.Log(message);
        }

        public static void E(Exception e)
        {
            Debug.LogException(e);
        }
    }
}
