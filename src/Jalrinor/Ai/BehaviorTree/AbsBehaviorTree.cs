/*
 * Base MonoBehaviour for a behavior tree: a subclass must set rootNode, and each Update ticks the
 * root only when its evaluation passes, discarding the returned status.
 */
using Jalrinor.Ai.BehaviorTree.Nodes;
using UnityEngine;

namespace Jalrinor.Ai.BehaviorTree
{
    /// <summary>
    /// 行为树抽象类，由子类设置rootNode
    /// </summary>
    public abstract class AbsBehaviorTree : MonoBehaviour
    {
        protected RootNode rootNode;

        /// <summary>
        /// 根节点评估通过时执行一步
        /// </summary>
        public void Update(IInput input, IOutput output)
        {
            if (this.rootNode.Evaluate(input))
            {
                this.rootNode.Tick(input, output);
            }
        }
    }
}
