/*
 * A group node whose Init installs SequenceEvaluater and SequenceTicker, which share the node's
 * LastRunningNode index; the constructors only pass children on to GroupNode.
 */
namespace Jalrinor.Ai.BehaviorTree.Nodes
{
    public class SequenceNode : GroupNode
    {        


        public SequenceNode()
        {

        }

        public SequenceNode(params Node[] childs)
            : base(childs)
        {

        }

        public SequenceNode(System.Collections.Generic.List<Node> childs)
            : base(childs)
        {

        }        

        protected override void Init()
        {
            Evaluater = new SequenceEvaluater();
            Ticker = new SequenceTicker();
        }
    }
}
