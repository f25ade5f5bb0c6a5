/*
 * Player ship driven by keyboard input each frame: arrow keys move it, Z fires, and X calls the
 * toggleState delegate. LeftShift slows movement and shows the collision marker. In the Real state
 * it checks every layer object for an EnemyBullet hit, losing 200 Life and reporting through
 * addScore. Life also drains when grazing stops: a counter runs down from MaxGrazeCount, and at
 * zero Life falls by one each frame until GrazeArea calls OnGraze. The graze ring and collision
 * marker are children that are added to the layer in OnStart and vanished with the player.
 */
using asd;
using Pelvevo;
using Pelvevo.Altseed;
using System;

namespace DreamTown.Object
{
    /// <summary>
    /// プレイヤー本体のオブジェクトです。
    /// </summary>
    internal class Player : STGObject
    {
        static readonly float Speed = 8;

        /// <summary>
        /// Number of frames the player can go without grazing before Life starts to drain.
        /// </summary>
        static readonly int MaxGrazeCount = 60;

        System.Action toggleState;
        /// <summary>
        /// Called with 1 on each enemy bullet hit.
        /// </summary>
        System.Action<int> addScore;

        int shotCount;
        int grazeCount;

        SoundSource shotSound;
        SoundSource grazeSound;
        SoundSource deathSound;
        SoundSource dreamSound;

        Effect damageEffect;
        SoundSource hitSound;

        TextureObject2D collisionArea;
        GrazeArea grazeArea;

        int life_;
        public int Life
        {
            get
            {
                return life_;
            }
            set
            {
                // Every change is clamped to 0 through Def.MaxLife. Reaching 0 from any source,
                // whether a hit or the drain, kills the player once.
                life_ = Helper.Clamp(value, 0, Def.MaxLife);

                if(life_ == 0 && IsAlive)
                {
                    Vanish();

                    Engine.Sound.Play(deathSound);
                    var eff = new EffectObject2D()
                    {
                        Effect = Engine.Graphics.CreateEffect("Effects/Explosion.efk"),
                        Scale = new Vector2DF(1, 1),
                        Position = Position
                    };

                    Layer.AddObject(eff);
                    eff.Play();
                }
            }
        }

        /// <summary>
        /// Playerの新しいインスタンスを初期化します。
        /// </summary>
        public Player(System.Action toggleState, System.Action<int> addScore)
        {
            this.toggleState = toggleState;
            this.addScore = addScore;

            Life = Def.MaxLife;

            Radius = 10;

            grazeCount = MaxGrazeCount;

            Texture = Engine.Graphics.CreateTexture2D("Textures/Objects/Heroin.png");

            Position = new Vector2DF(200, 360);

            this.SetCenterPosition(Pelvevo.Altseed.CenterPosition.CenterCenter);

            grazeArea = new GrazeArea(this);
            // A negative drawing priority draws the graze ring behind the player sprite.
            grazeArea.DrawingPriority = -1;

            // 生成した後にChildrenに加えるようにする
            AddChild(grazeArea, ChildMode.Position);

            // 当たり判定表示領域の作成
            collisionArea = new TextureObject2D()
            {
                Texture = Engine.Graphics.CreateTexture2D("Textures/Objects/Collision.png"),
                IsDrawn = false
            };
            collisionArea.SetCenterPosition(Pelvevo.Altseed.CenterPosition.CenterCenter);
            // 生成した後にChildrenに追加するようにする
            AddChild(collisionArea, ChildMode.Position);

            shotSound = Engine.Sound.CreateSoundSource("Sounds/tm2_shoot001.wav", true);
            grazeSound = Engine.Sound.CreateSoundSource("Sounds/tm2_scratch000.wav", true);
            deathSound = Engine.Sound.CreateSoundSource("Sounds/tm2_death000.wav", true);
            dreamSound = Engine.Sound.CreateSoundSource("Sounds/tm2_sonic001.wav", true);
            hitSound = Engine.Sound.CreateSoundSource("Sounds/tm2_hit003.wav", true);

            damageEffect = Engine.Graphics.CreateEffect("Effects/Damaged.efk");
        }

        protected override void OnStart()
        {
            // Childrenに入れているオブジェクトをLayerに追加する
            foreach (var child in Children)
            {
                // The children are registered with the player's layer here once the player has
                // started. ChildMode.Position makes them follow the player's position.
                Layer.AddObject(child);
            }
        }

        protected override void OnUpdate()
        {
            Move();
            Shot();

            if (Engine.Keyboard.GetKeyState(Keys.X) == KeyState.Push)
            {
                Engine.Sound.Play(dreamSound);
                // Checks for Push rather than Hold, so each press of X toggles the state once.
                toggleState();
            }

            // Enemy bullets only hurt the player in the Real state.
            if (((GameScene)Layer.Scene).State == WorldState.Real)
            {
                foreach (var obj in Layer.Objects) { 
                    CollideWith(obj as STGObject);
                }
            }

            if(Engine.Keyboard.GetKeyState(Keys.LeftShift) == KeyState.Hold)
            {
                collisionArea.IsDrawn = true;
            }
            else
            {
                collisionArea.IsDrawn = false;
            }

            // 弾をかすっていない時間が長くなると
            // Lifeが徐々に減少し、死亡するようになる
            if (grazeCount == 0)
                Life--;
            else
                grazeCount--;
        }

        protected override void OnVanish()
        {
            // Childrenに入れているオブジェクトをVanishさせる
            foreach(var child in Children)
            {
                child.Vanish();
            }
        }

        // 指定されたオブジェクトが当たり判定に侵入した場合の処理です。
        private void CollideWith(STGObject obj)
        {
            if (obj == null || !obj.IsAlive)
                return;

            if (obj is EnemyBullet && IsCollide(obj))
            {
                OnCollide(obj);
                // The bullet's OnCollide vanishes it, so the IsAlive check above keeps one bullet
                // from hitting twice.
                obj.OnCollide(this);
            }
        }

        // Zキーを押している間、弾を発射します。
        private void Shot()
        {
            // A shot fires when the cooldown is 0. The cooldown is set to 10 and drops to 9 in the
            // same frame, so holding Z fires once every 10 frames.
            if(shotCount == 0 && Engine.Keyboard.GetKeyState(Keys.Z) == KeyState.Hold)
            {
                Layer.AddObject(new PlayerBullet(Position));
                shotCount = 10;

                Engine.Sound.Play(shotSound);
            }

            if (shotCount > 0)
                shotCount--;
        }

        // 指定したキーを押すと、その方向に移動します。
        private void Move()
        {
            var vel = new Vector2DF(0, 0);

            var edgeX = Texture.Size.X / 2;
            var edgeY = Texture.Size.Y / 2;
            // Each direction is allowed only while the sprite edge on that side is still inside
            // the window.
            if (Position.X - edgeX > 0 && Engine.Keyboard.GetKeyState(Keys.Left) == KeyState.Hold)
                vel.X -= Speed;
            if (Position.X + edgeX < Def.WindowWidth && Engine.Keyboard.GetKeyState(Keys.Right) == KeyState.Hold)
                vel.X += Speed;
            if (Position.Y - edgeY > 0 && Engine.Keyboard.GetKeyState(Keys.Up) == KeyState.Hold)
                vel.Y -= Speed;
            if (Position.Y + edgeY < Def.WindowHeight && Engine.Keyboard.GetKeyState(Keys.Down) == KeyState.Hold)
                vel.Y += Speed;

            // Normalizing makes diagonal moves as fast as straight ones: 8 pixels per frame, or 4
            // while LeftShift is held.
            if (vel.SquaredLength != 0)
            {
                var slow = Engine.Keyboard.GetKeyState(Keys.LeftShift) == KeyState.Hold;

                Position += vel.Normal * (slow ? Speed / 2 : Speed);
            }
        }

        // 指定されたオブジェクトが自身と接触した場合の処理です。
        public override void OnCollide(STGObject obj)
        {
            // Each hit costs 200 Life; if this brings Life to 0, the Life setter handles the
            // death.
            Life -= 200;
            addScore(1);

            var eff = new EffectObject2D()
            {
                Position = Position,
                Effect = damageEffect,
                Scale = new Vector2DF(3, 3),
                DrawingPriority = -1
            };

            Layer.AddObject(eff);
            eff.Play();
            Engine.Sound.Play(hitSound);
        }

        public void OnGraze()
        {
            grazeCount = MaxGrazeCount;
            // Restarting the countdown gives MaxGrazeCount more frames before the drain resumes;
            // the added 15 Life is clamped by the setter.
            Life += 15;

            Engine.Sound.Play(grazeSound);
        }

        internal void StopLifeDecracing()
        {
            // At int.MaxValue the countdown would need over two billion frames to reach zero, so
            // the drain effectively stops.
            grazeCount = int.MaxValue;
        }
    }
}
