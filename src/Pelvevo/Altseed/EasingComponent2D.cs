using asd;
using System;

namespace Pelvevo.Altseed
{
    /// <summary>
    /// イージングの始まり方
    /// </summary>
    public enum EasingStart
    {
        StartRapidly2,
    }

    /// <summary>
    /// イージングの終わり方
    /// </summary>
    public enum EasingEnd
    {
        EndSlowly2,
    }

    /// <summary>
    /// オブジェクトを指定した目的地まで、指定したフレームをかけてイージングで移動させるコンポーネント
    /// </summary>
    public class EasingComponent2D : Object2DComponent
    {
        Vector2DF start;
        Vector2DF goal;
        int count;
        int time;
        Action callback;

        /// <param name="goal"> 目的地 </param>
        /// <param name="easingStart"> 始まり方 (StartRapidly2 のみ) </param>
        /// <param name="easingEnd"> 終わり方 (EndSlowly2 のみ) </param>
        /// <param name="count"> 移動にかけるフレーム数 </param>
        /// <param name="callback"> 目的地に着いたときに一度だけ呼ばれる処理 </param>
        public EasingComponent2D(Vector2DF goal, EasingStart easingStart, EasingEnd easingEnd, int count, Action callback)
        {
            this.goal = goal;
            this.count = count;
            this.callback = callback;
        }

        protected override void OnUpdate()
        {
            // 動き始めた位置から移動する
            if (time == 0) { start = Owner.Position; }
            time++;

            if (time < count)
            {
                var t = (float)time / count;
                Owner.Position = start + (goal - start) * Ease(t);
                return;
            }

            Owner.Position = goal;
            callback();
            Vanish();
        }

        // StartRapidly2 と EndSlowly2: 始点の傾き 2、終点の傾き 0 の二次曲線
        float Ease(float t)
        {
            return 2 * t - t * t;
        }
    }
}
