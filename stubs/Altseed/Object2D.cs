// Stand-in for the Altseed engine (namespace asd): objects hold their state; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace asd
{
    public enum ChildMode { Position }

    public class Object2D
    {
        readonly List<Object2D> children = new List<Object2D>();
        readonly Dictionary<string, Object2DComponent> components = new Dictionary<string, Object2DComponent>();
        Object2D parent;
        bool isStarted;

        public Vector2DF Position { get; set; }
        public float Angle { get; set; }
        public Vector2DF Scale { get; set; } = new Vector2DF(1, 1);
        /// <summary>
        /// Only stored in this stub; Altseed skips drawing the object when it is false.
        /// </summary>
        public bool IsDrawn { get; set; } = true;
        public int DrawingPriority { get; set; }
        public bool IsAlive { get; private set; } = true;
        public Layer2D Layer { get; internal set; }
        public IEnumerable<Object2D> Children => children;

        /// <summary>
        /// 子の座標は親からの相対座標になる。
        /// </summary>
        public void AddChild(Object2D child, ChildMode mode)
        {
            children.Add(child);
            child.parent = this;
        }

        /// <summary>
        /// 同じキーのコンポーネントは置き換える。
        /// </summary>
        public void AddComponent(Object2DComponent component, string key)
        {
            components[key] = component;
            component.Owner = this;
        }

        public Vector2DF GetGlobalPosition() => parent == null ? Position : parent.GetGlobalPosition() + Position;

        public void Vanish()
        {
            if (!IsAlive) { return; }
            IsAlive = false;
            OnVanish();
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        protected virtual void OnVanish()
        {
        }

        internal void Update()
        {
            if (!IsAlive) { return; }
            if (!isStarted)
            {
                isStarted = true;
                OnStart();
            }
            OnUpdate();
            foreach (var component in components.Values.ToArray())
            {
                if (IsAlive && component.IsAlive) { component.Update(); }
            }
            foreach (var key in components.Where(pair => !pair.Value.IsAlive).Select(pair => pair.Key).ToArray())
            {
                components.Remove(key);
            }
        }
    }

    public class TextureObject2D : Object2D
    {
        public Texture2D Texture { get; set; }
        /// <summary>
        /// Only stored here; Altseed uses it as the origin for drawing, rotating and scaling the
        /// texture.
        /// </summary>
        public Vector2DF CenterPosition { get; set; }
        public Color Color { get; set; } = new Color(255, 255, 255, 255);
    }

    public class TextObject2D : Object2D
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; }
        public WritingDirection WritingDirection { get; set; }
        public Vector2DF CenterPosition { get; set; }
    }

    public class EffectObject2D : Object2D
    {
        public Effect Effect { get; set; }

        /// <summary>
        /// エフェクトは描かない。
        /// </summary>
        public void Play()
        {
        }
    }

    public abstract class Object2DComponent
    {
        public Object2D Owner { get; internal set; }
        public bool IsAlive { get; private set; } = true;

        public void Vanish()
        {
            IsAlive = false;
        }

        protected abstract void OnUpdate();

        internal void Update() => OnUpdate();
    }
}
