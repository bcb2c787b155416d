/*
 * Lists the stages of a fight as numbered values, from matching at 1 to fighting at 5.
 */
namespace HotILRuntime
{
    public class FightType
    {
        /// <summary>
        /// 战斗的阶段
        /// </summary>
        public enum StepType
        {
            匹配阶段 = 1,
            选角色阶段 = 2,
            选道具阶段 = 3,
            战斗准备阶段 = 4,
            战斗阶段 = 5,
        }
    }
}
