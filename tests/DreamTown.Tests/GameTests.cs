/*
 * Checks the game's rules from outside by playing scripted frames through Frames. The tests cover
 * enemy paths and shots, hits and grazes, player movement and firing, building scrolling and
 * textures, and the Real and Dream switch. They also cover life drain and the end of a game with
 * its saved scores. Each test calls NewGame, adds objects straight into the layers, runs a counted
 * number of frames and asserts positions, counts, life and score. The expected numbers fix the
 * timing of the game code to the exact frame.
 */
using asd;
using DreamTown.Object;
using DreamTown.Title;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static DreamTown.Tests.Frames;

namespace DreamTown.Tests
{
    public class GameTests
    {
        [Fact]
        public void EnemyMoveEndsOnItsGoalThenTheFlowGoesOn()
        {
            var stg = NewGame().Stg();
            var enemy = new Enemy21(new Vector2DF(1000, -60), WorldState.Real, 200);
            stg.AddObject(enemy);
            // The enemy must sit exactly on (1000, 200) after 60 updates without having fired yet.
            Run(60);
            Assert.Equal(new Vector2DF(1000, 200), enemy.Position);
            Assert.Empty(stg.Objects.OfType<AccelEnemyBullet>());
            // IsMoving が false に戻ったので、次のフレームで撃つ
            Run(1);
            Assert.Equal(15, stg.Objects.OfType<AccelEnemyBullet>().Count());
        }

        [Fact]
        public void PlayerBulletTakesOneLifeAndTheEnemyVanishesAtZero()
        {
            var stg = NewGame().Stg();
            var enemy = new Enemy1(new Vector2DF(1000, 300), WorldState.Real);
            stg.AddObject(enemy);
            // Each bullet is placed on the enemy and gone after one frame. The enemy survives the
            // first two hits and vanishes on the third.
            for (var hit = 1; hit <= 3; hit++)
            {
                var bullet = new PlayerBullet(enemy.Position);
                stg.AddObject(bullet);
                Run("");
                Assert.False(bullet.IsAlive);
                Assert.Equal(hit < 3, enemy.IsAlive);
            }
        }

        [Fact]
        public void GrazeRingAroundThePlayerGivesLifeOncePerBullet()
        {
            var stg = NewGame().Stg();
            Run("");
            stg.Player.Life = 500;
            var bullet = new EnemyBullet(stg.Player.Position + new Vector2DF(50, 0), BulletKind.Red);
            stg.AddObject(bullet);
            // Starting from 500 life, three frames with the bullet 50 pixels to the right must add
            // exactly 15 in total, one graze's worth.
            Run(3);
            Assert.True(bullet.IsGrazed);
            Assert.Equal(515, stg.Player.Life);
        }

        [Fact]
        public void ArrowsMoveThePlayerWithinTheWindow()
        {
            var player = NewGame().Stg().Player;
            // Thirty frames of Left stop the player at X = 32. Two frames of Right then reach 40,
            // which is 4 per frame. Two more with LeftShift reach 52, which is 6 per frame.
            Run(30, "Left");
            Assert.Equal(32, player.Position.X);
            Run("Right", "Right");
            Assert.Equal(40, player.Position.X);
            Run("Right LeftShift", "Right LeftShift");
            Assert.Equal(52, player.Position.X);
            // The one textured child that is not the GrazeArea must still be drawn while LeftShift
            // is held.
            Assert.True(player.Children.OfType<TextureObject2D>().Single(child => !(child is GrazeArea)).IsDrawn);
        }

        [Fact]
        public void HeldZFiresEveryTenFrames()
        {
            var stg = NewGame().Stg();
            // Two bullets after 21 held frames and a third on the 22nd match shots on the 2nd,
            // 12th and 22nd frames.
            Run(21, "Z");
            Assert.Equal(2, stg.Objects.OfType<PlayerBullet>().Count());
            Run("Z");
            Assert.Equal(3, stg.Objects.OfType<PlayerBullet>().Count());
        }

        [Fact]
        public void Enemy2FiresSixteenBulletsAroundTheAngleToThePlayer()
        {
            var stg = NewGame().Stg();
            var enemy = new Enemy2(new Vector2DF(1380, 150), WorldState.Real, 0);
            stg.AddObject(enemy);
            // No bullets in the first 20 frames; all sixteen appear together on the 21st.
            Run(20);
            Assert.Empty(stg.Objects.OfType<EnemyBullet>());
            Run("");
            var bullets = stg.Objects.OfType<EnemyBullet>().ToList();
            Assert.Equal(16, bullets.Count);
            // With the spread symmetric about the aim, the sideways parts of the velocities
            // cancel, so their sum points along the aim within 0.01 degrees.
            var sum = bullets.Aggregate(new Vector2DF(), (total, bullet) => total + bullet.Velocity);
            Assert.Equal((stg.Player.Position - enemy.Position).Degree, sum.Degree, 0.01);
        }

        [Fact]
        public void DepthZeroBuildingScrollsEightPixelsAndVanishesPastTheLeftEdge()
        {
            var scene = NewGame();
            var building = new Building(1, 0, WorldState.Real) { Position = new Vector2DF(100, Def.WindowHeight) };
            // Layers.First() is the background layer, which GameScene adds before the StgLayer.
            scene.Layers.First().AddObject(building);
            Run("");
            // Depth 0 moves 8 pixels a frame, so 100 becomes 92. After 133 more frames the
            // building is at -972 and alive; one more frame takes it to -980 and removes it.
            Assert.Equal(92, building.Position.X);
            Run(133);
            Assert.True(building.IsAlive);
            Run("");
            Assert.False(building.IsAlive);

            // 一番奥の建物も左へ流れる
            var farthest = new Building(1, 9, WorldState.Real) { Position = new Vector2DF(100, Def.WindowHeight) };
            scene.Layers.First().AddObject(farthest);
            Run("");
            // Depth 9 moves only 1 pixel a frame, from 100 to 99.
            Assert.Equal(99, farthest.Position.X);
        }

        [Fact]
        public void RealBuildingShowsThePlainTextureAndDreamTheDOne()
        {
            NewGame();
            // Assert.Same relies on CreateTexture2D returning one cached texture per path. Real
            // wants Building2.png and Dream wants Building2D.png.
            Assert.Same(Engine.Graphics.CreateTexture2D("Textures/Buildings/Building2.png"), new Building(2, 3, WorldState.Real).Texture);
            Assert.Same(Engine.Graphics.CreateTexture2D("Textures/Buildings/Building2D.png"), new Building(2, 3, WorldState.Dream).Texture);
        }

        [Fact]
        public void AccelBulletStopsThenSpeedsUpWithoutFlyingBackwards()
        {
            var stg = NewGame().Stg();
            var start = new Vector2DF(-3, 1);
            var bullet = new AccelEnemyBullet(new Vector2DF(900, 200), start, BulletKind.Blue);
            stg.AddObject(bullet);
            for (var frame = 0; frame < 120; frame++)
            {
                Run("");
                // A dot product with the starting velocity that never drops below zero, allowing a
                // tiny float margin, means the bullet may slow to a stop but never reverses. After
                // 120 frames it is back at its starting velocity.
                Assert.True(bullet.Velocity.X * start.X + bullet.Velocity.Y * start.Y > -0.0001f);
            }
            Assert.Equal(start.X, bullet.Velocity.X, 0.001);
            Assert.Equal(start.Y, bullet.Velocity.Y, 0.001);
        }

        [Fact]
        public void XSwitchesBetweenTheRealAndTheDreamWorld()
        {
            var scene = NewGame();
            var enemy = new Enemy3(new Vector2DF(1000, 100), WorldState.Real);
            var bullet = new EnemyBullet(new Vector2DF(640, 100), BulletKind.Red);
            scene.Stg().AddObject(enemy);
            scene.Stg().AddObject(bullet);
            // The empty first frame lets X on the second frame register as Push.
            Run("", "X");
            // This list holds the building GameScene spawned on the first update.
            var buildings = scene.Layers.First().Objects.OfType<Building>().ToList();
            Assert.Equal(WorldState.Dream, scene.State);
            Assert.False(enemy.IsDrawn);
            Assert.Equal(128, bullet.Color.A);
            Assert.All(buildings, building => Assert.Equal(255, building.Color.R));
            // 夢の中では自機の弾が敵に当たらない
            var shot = new PlayerBullet(enemy.Position);
            scene.Stg().AddObject(shot);
            Run("");
            Assert.True(shot.IsAlive);

            // The previous frame had no X, so this is a new push and switches back to Real.
            Run("X");
            Assert.Equal(WorldState.Real, scene.State);
            Assert.True(enemy.IsDrawn);
            Assert.Equal(255, bullet.Color.A);
            // NotEmpty keeps the following Assert.All from passing on an empty list.
            Assert.NotEmpty(buildings);
            Assert.All(buildings, building => Assert.True(building.Color.R < 255));
        }

        [Fact]
        public void EnemyBulletHurtsThePlayerOnlyInTheRealWorld()
        {
            var scene = NewGame();
            var player = scene.Stg().Player;
            Run("");
            var bullet = new EnemyBullet(player.Position + new Vector2DF(100, 0), BulletKind.Red) { Velocity = new Vector2DF(-10, 0) };
            scene.Stg().AddObject(bullet);
            // At 10 pixels a frame from 100 pixels away, the bullet reaches the player within the
            // 12 frames. Fewer than 60 frames have passed, so nothing has drained yet. The hit
            // costs 200 life, taking 1000 to 800, and adds 1 to the score.
            Run(12);
            Assert.False(bullet.IsAlive);
            Assert.Equal(800, player.Life);
            Assert.Equal(1, scene.Score);

            Run("X");
            var dreamBullet = new EnemyBullet(player.Position, BulletKind.Red);
            scene.Stg().AddObject(dreamBullet);
            // In Dream, a bullet lying on the player for three frames stays alive and changes
            // neither life nor score.
            Run(3);
            Assert.True(dreamBullet.IsAlive);
            Assert.Equal(800, player.Life);
            Assert.Equal(1, scene.Score);
        }

        [Fact]
        public void LifeDrainsAfterSixtyFramesWithoutAGraze()
        {
            var player = NewGame().Stg().Player;
            Run(60);
            Assert.Equal(Def.MaxLife, player.Life);
            // Sixty frames leave life full, and each of the next ten costs one, taking 1000 to
            // 990.
            Run(10);
            Assert.Equal(Def.MaxLife - 10, player.Life);
        }

        [Fact]
        public void GameEndsAfterThePlayerDiesAndRecordsTheScore()
        {
            var scene = NewGame();
            SaveDataManager.CreateInitialSaveData();
            var player = scene.Stg().Player;
            Run("");
            for (var i = 0; i < 5; i++)
            {
                // Five hits at 200 each come to 1000, all of Def.MaxLife, so one frame kills the
                // player and scores 5.
                scene.Stg().AddObject(new EnemyBullet(player.Position, BulletKind.Red));
            }
            Run("");
            Assert.False(player.IsAlive);
            // Death starts the EndWait count on update 2, and the count reaches 120 on update 121.
            // The queued TitleScene becomes current on update 122, the last of these frames.
            Run(120);
            Assert.IsType<TitleScene>(Engine.CurrentScene);
            SaveDataManager.ReadScore(out var highScore, out var lowScore);
            // A single record after CreateInitialSaveData is both the high and the low score.
            Assert.Equal(5, highScore);
            Assert.Equal(5, lowScore);
        }

        [Fact]
        public void StageSendsEveryEnemyAndItsClearRecordsTheScore()
        {
            var scene = NewGame();
            SaveDataManager.CreateInitialSaveData();
            SaveDataManager.RecordScore(3);
            var stg = scene.Stg();
            // 狙われた弾が画面の外へ飛ぶように自機を上に置き、かすったことにして生かしておく
            stg.Player.Position = new Vector2DF(200, -2000);
            var seen = new HashSet<Type>();
            // The cap of 3000 frames covers ClearFrame plus EndWait. The clear is seen on update
            // 2800, the score is saved on 2919 and the title takes over on 2920.
            for (var frame = 0; frame < 3000 && !(Engine.CurrentScene is TitleScene); frame++)
            {
                stg.Player.OnGraze();
                Run("");
                seen.UnionWith(stg.Objects.OfType<Enemy>().Select(enemy => enemy.GetType()));
            }
            // Eight is the number of distinct enemy classes in the StgLayer timetable.
            Assert.Equal(8, seen.Count);
            // 流れの最後で消えない Enemy3 と Enemy23 の他は、流れを終えて消えている
            Assert.All(stg.Objects.OfType<Enemy>(), enemy => Assert.True(enemy is Enemy3 || enemy is Enemy23));
            Assert.IsType<TitleScene>(Engine.CurrentScene);
            SaveDataManager.ReadScore(out var highScore, out var lowScore);
            // The earlier record of 3 stays the high score and this run's 0 becomes the low:
            // max(0, 3) = 3 and min(0, 3) = 0.
            Assert.Equal(3, highScore);
            Assert.Equal(0, lowScore);
        }
    }
}
