namespace Telretor
{
    /// <summary>
    /// 快照状态类型。
    /// </summary>
    public enum SnapStatus
    {
        /// <summary>
        /// 标识未设置移动的目标
        /// </summary>
        NoTargetSet, // 标识未设置移动的目标
        /// <summary>
        /// 标识已经设置目标
        /// </summary>
        TargetHasSet, // 标识已经设置目标
        /// <summary>
        /// 标识正依靠快照而移动
        /// </summary>
        SnapMoving,  // 标识正依靠快照而移动
        /// <summary>
        /// 标识快照移动结束
        /// </summary>
        SnapMoveFinish // 标识快照移动结束
    }
}
