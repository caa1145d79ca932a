using UnityEngine;

public partial class BattleResultUI {
    //奖励提示 "RewardTip", Init中查找
    private GameObject rewardTipRoot;
}
