using Pelvevo.Altseed;

namespace Pelvevo.Altseed
{
    /// <summary>
    /// 選択肢の入力の長押しが認識されるまでの時間などの設定
    /// </summary>
    public class ChoiceHoldOption
    {
        /// <summary>
        /// 入力の長押しが認められるまでの時間
        /// </summary>
        public int HoldWaitTime { get; set; }
        /// <summary>
        /// 入力の長押しが認められる時間の間隔
        /// </summary>
        public int HoldSpanTime { get; set; }

        /// <summary>
        /// 選択肢の入力の長押しが認識されるまでの時間などの設定の新しいインスタンスを初期化
        /// </summary>
        /// <param name="wait"> 入力の長押しが認められるまでの時間 </param>
        /// <param name="span"> 入力の長押しが認められる時間の間隔 </param>
        public ChoiceHoldOption(int wait, int span)
        {
            // Both values are stored as given. The class only holds settings and does nothing with
            // them itself.
            HoldWaitTime = wait;
            HoldSpanTime = span;
        }
    }
}
