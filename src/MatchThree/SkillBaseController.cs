/*
 * Skill controller whose overrides only defer to the base, so using a skill just runs the base
 * handler, which publishes the use command.
 */
using UniRx;
using UnityEngine;

namespace MatchThree {
    public class SkillBaseController : SkillBaseControllerBase
    {
        public override void InitializeSkillBase(SkillBaseViewModel viewModel)
        {
            base.InitializeSkillBase(viewModel);
        }

        public override void GameRoot_SkillUse(SkillBaseViewModel viewModel)
        {
            base.GameRoot_SkillUse(viewModel);
        }
    }
}
