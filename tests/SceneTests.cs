/*
 * Runs the TestAop and TestBehaviorTree scene scripts through PlayerLoop with Console redirected,
 * restoring it in finally, and checks their printed output. TestAop gets 0 seconds, so only its
 * Start runs; Evaluate:1: must appear 3 times in 3.5 seconds of frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Jalrinor.Tests
{
    public class SceneTests
    {
        [Fact]
        public void PlayerStartsTheSceneScripts()
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                PlayerLoop.Run("TestAop", 0f);
                PlayerLoop.Run("TestBehaviorTree", 3.5f);
            }
            finally
            {
                Console.SetOut(console);
            }

            var text = output.ToString();
            Assert.Contains("Test1---123", text);
            Assert.Contains("s:aaa", text);
            Assert.Contains("testObj.propBool:True", text);
            Assert.Equal(3, text.Split(new[] { "Evaluate:1:" }, StringSplitOptions.None).Length - 1);
        }
    }
}
