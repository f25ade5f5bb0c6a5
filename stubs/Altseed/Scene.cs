// Stand-in for the Altseed engine (namespace asd): scenes and layers run their objects each frame.
using System.Collections.Generic;
using System.Linq;

namespace asd
{
    public class Scene
    {
        readonly List<Layer2D> layers = new List<Layer2D>();

        public IEnumerable<Layer2D> Layers => layers;

        public void AddLayer(Layer2D layer)
        {
            layers.Add(layer);
            layer.Scene = this;
        }

        protected virtual void OnUpdated()
        {
        }

        internal void Update()
        {
            foreach (var layer in layers.ToArray())
            {
                layer.Update();
            }
            OnUpdated();
        }
    }

    public class Layer2D
    {
        readonly List<Object2D> objects = new List<Object2D>();

        public Scene Scene { get; internal set; }

        /// <summary>
        /// 今のオブジェクトの写し。列挙中に追加や消去をしてよい。
        /// </summary>
        public IEnumerable<Object2D> Objects => objects.ToArray();

        public void AddObject(Object2D obj)
        {
            objects.Add(obj);
            obj.Layer = this;
        }

        protected virtual void OnUpdated()
        {
        }

        // このフレームに追加されたオブジェクトは次のフレームから動き、消えたオブジェクトはフレームの最後に取り除く
        internal void Update()
        {
            foreach (var obj in objects.ToArray())
            {
                obj.Update();
            }
            objects.RemoveAll(obj => !obj.IsAlive);
            OnUpdated();
        }
    }
}
