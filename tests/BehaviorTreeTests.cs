/*
 * Tests the behavior tree with leaves built from Gate, a check whose answer the test flips, and
 * Step, which records each tick and release in a shared log and returns a chosen status; each test
 * compares that log with the expected order of calls. Parallel runs are turned off for the
 * assembly, since other test classes read shared static lists and redirect Console.
 */
using System.Collections.Generic;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Tickers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalrinor.Tests
{
    public class BehaviorTreeTests
    {
        private readonly List<string> log = new List<string>();

        private class Gate : Evaluater
        {
            public bool Pass = true;

            public override bool Evaluate(IInput input)
            {
                return Pass;
            }
        }

        private class Step : Ticker
        {
            public List<string> Log;
            public string Name;
            public NodeStatus Result = NodeStatus.Success;

            public override NodeStatus Tick(IInput input, IOutput output)
            {
                Log.Add("tick:" + Name);
                return Result;
            }

            public override void Transition(IInput input, IOutput output)
            {
                Log.Add("transition:" + Name);
            }
        }

        private class Tree : AbsBehaviorTree
        {
            public Tree(Node child)
            {
                rootNode = NodeFactory.newNode(NodeType.RootNode) as RootNode;
                rootNode.AddChild(child);
            }
        }

        private ActionNode Action(string name)
        {
            return new ActionNode(new Gate(), new Step { Log = log, Name = name });
        }

        /// <summary>
        /// Mirrors AbsBehaviorTree.Update but asserts that the evaluation passes; null input and
        /// output suffice because Gate and Step ignore them.
        /// </summary>
        private NodeStatus Run(Node node)
        {
            Assert.True(node.Evaluate(null));
            return node.Tick(null, null);
        }

        /// <summary>
        /// First run: a passes and returns Running, so it stays current. Once a's gate closes,
        /// evaluation picks b, and Tick releases a before ticking b, giving tick:a, transition:a,
        /// tick:b.
        /// </summary>
        [Fact]
        public void SelectorTakesTheFirstChildThatPassesAndReleasesTheOldOne()
        {
            var a = Action("a");
            var b = Action("b");
            ((Step)a.Ticker).Result = NodeStatus.Running;
            var selector = new SelectorNode();
            selector.AddChild(a);
            selector.AddChild(b);

            Assert.Equal(NodeStatus.Running, Run(selector));
            ((Gate)a.Evaluater).Pass = false;
            Assert.Equal(NodeStatus.Success, Run(selector));

            Assert.Equal(new[] { "tick:a", "transition:a", "tick:b" }, log);
        }

        /// <summary>
        /// The expected statuses show a sequence ticking one child per run: a's Success gives
        /// Running, b's Failure gives Failure, the next run starts again at a, and b's Success
        /// finishes with Success.
        /// </summary>
        [Fact]
        public void SequenceRunsItsChildrenInTurnAndRestartsAfterAFailure()
        {
            var b = Action("b");
            var sequence = new SequenceNode(Action("a"), b);
            ((Step)b.Ticker).Result = NodeStatus.Failure;

            Assert.Equal(NodeStatus.Running, Run(sequence));
            Assert.Equal(NodeStatus.Failure, Run(sequence));
            Assert.Equal(NodeStatus.Running, Run(sequence));
            ((Step)b.Ticker).Result = NodeStatus.Success;
            Assert.Equal(NodeStatus.Success, Run(sequence));

            Assert.Equal(new[] { "tick:a", "tick:b", "tick:a", "tick:b" }, log);
        }

        /// <summary>
        /// The empty log shows that a closed gate on the only child keeps the root from passing, so
        /// Update skips Tick.
        /// </summary>
        [Fact]
        public void TreeTicksOnlyWhenTheRootPasses()
        {
            var a = Action("a");
            var tree = new Tree(a);

            ((Gate)a.Evaluater).Pass = false;
            tree.Update(null, null);
            Assert.Empty(log);

            ((Gate)a.Evaluater).Pass = true;
            tree.Update(null, null);
            Assert.Equal(new[] { "tick:a" }, log);
        }
    }
}
