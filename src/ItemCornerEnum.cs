using System;

namespace Telretor
{
    /// <summary>
    /// 滚动视图项体相同角。
    /// </summary>
    [
        Serializable()
    ]
    public enum ItemCornerEnum
    {
        /// <summary>
        /// 左边-底部
        /// </summary>
        LeftBottom, // 左边-底部
        /// <summary>
        /// 左边-顶端
        /// </summary>
        LeftTop, // 左边-顶端
        /// <summary>
        /// 右边-顶端
        /// </summary>
        RightTop, // 右边-顶端
        /// <summary>
        /// 右边-底部
        /// </summary>
        RightBottom // 右边-底部
    }
}
