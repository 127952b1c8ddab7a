using System;

namespace Telretor
{
    /// <summary>
    /// 滚动视图项体排列类型。
    /// </summary>
    [
        Serializable()
    ]
    public enum ListItemArrangeType
    {
        /// <summary>
        /// 从上到下排列
        /// </summary>
        TopToBottom,    // 从上到下排列
        /// <summary>
        /// 从下到上排列
        /// </summary>
        BottomToTop,    // 从下到上排列
        /// <summary>
        /// 从左到右排列
        /// </summary>
        LeftToRight,    // 从左到右排列
        /// <summary>
        /// 从右到左排列
        /// </summary>
        RightToLeft     // 从右到左排列
    }
}
