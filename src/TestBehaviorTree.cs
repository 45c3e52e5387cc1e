/*
 * A Unity script that builds a small behavior tree and updates it at most once a second. The root
 * holds a selector over two children: an inner selector of leaves 1 and 2, and a sequence of
 * leaves A and B. Each leaf pairs a TestEvaluater, which picks true or false at random once and
 * keeps it, with a TestTicker that logs and succeeds.
 */
using Dev;
using UnityEngine;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Tickers;

public class TestBehaviorTree : AbsBehaviorTree
{
    void Start()
    {
        this.rootNode = NodeFactory.newNode(NodeType.RootNode) as RootNode;
        var actionNode_1 = this.newActionNode("1");
        var actionNode_2 = this.newActionNode("2");
        var actionNode_A = this.newActionNode("A");
        var actionNode_B = this.newActionNode("B");

        var selector_1 = new SelectorNode();
        var selector_2 = new SelectorNode();
        selector_2.AddChild(actionNode_1);
        selector_2.AddChild(actionNode_2);

        var sequence = new SequenceNode();
        sequence.AddChild(actionNode_A);
        sequence.AddChild(actionNode_B);

        selector_1.AddChild(selector_2);
        selector_1.AddChild(sequence);

        this.rootNode = new RootNode();
        this.rootNode.AddChild(selector_1);
    } 

    private float lastTime = 0;

    void Update()
    {
        // More than one second must pass since the last update; because lastTime starts at 0, the
        // first update happens once Time.time passes 1.
        if (Time.time - this.lastTime > 1)
        {
            this.Update(null, null);
            this.lastTime = Time.time;
        }
    }        

    public ActionNode newActionNode(string debugName)
    {
        return new ActionNode(new TestEvaluater(debugName), new TestTicker(debugName));
    }

    public class TestEvaluater : Evaluater
    {
        private string debugName;
        public TestEvaluater(string debugName)
        {
            this.debugName = debugName;
        }

        private bool inited;
        private bool result;

        public override bool Evaluate(IInput input)
        {
            if (!inited)
            {
                // Random.value lies in [0, 1], so each leaf is true with about even odds, and that
                // result stays fixed from its first evaluation on.
                result = Random.value < 0.5f;
                inited = true;
            }

            Log.D("Evaluate:" + debugName + ":" + result);

            return result;
        }
    }

    public class TestTicker : Ticker
    {
        private string debugName;
        public TestTicker(string debugName)
        {
            this.debugName = debugName;
        }

        public override NodeStatus Tick(IInput input, IOutput output)
        {
            Log.D("DoAction:" + debugName);
            // Always succeeding means each leaf finishes in one tick, so the sequence reports
            // Running after A and Success after B.
            return NodeStatus.Success;
        }

        public override void Transition(IInput input, IOutput output)
        {
            Log.D("CancelAction :" + debugName);
        }
    }
}
