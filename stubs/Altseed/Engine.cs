// Stand-in for the Altseed engine (namespace asd): no window, no drawing, no sound.
// The keyboard is read from standard input, one line per frame naming the keys held.
using System;
using System.Collections.Generic;
using System.IO;

namespace asd
{
    public static class Engine
    {
        static Scene nextScene;

        public static Scene CurrentScene { get; private set; }
        public static Keyboard Keyboard { get; private set; }
        public static Graphics Graphics { get; private set; }
        public static Sound Sound { get; } = new Sound();
        /// <summary>
        /// Fixed at one sixtieth of a second in this stub; Altseed gives the measured length of the
        /// last frame.
        /// </summary>
        public static float DeltaTime => 1f / 60;

        public static bool Initialize(string title, int width, int height)
        {
            CurrentScene = nextScene = null;
            Keyboard = new Keyboard();
            Graphics = new Graphics();
            return true;
        }

        /// <summary>
        /// 次のフレームのキー入力を読む。入力が終わると (ウィンドウが閉じたときと同じく) false。
        /// </summary>
        public static bool DoEvents()
        {
            var line = Console.In.ReadLine();
            if (line == null) { return false; }
            Keyboard.Read(line);
            return true;
        }

        public static void Update()
        {
            if (nextScene != null)
            {
                CurrentScene = nextScene;
                nextScene = null;
            }
            CurrentScene?.Update();
        }

        /// <summary>
        /// 次の Update でシーンを切り替える。
        /// </summary>
        public static void ChangeScene(Scene scene)
        {
            nextScene = scene;
        }

        public static void Terminate()
        {
        }

        // リソースはゲームの実行ファイルの隣の Resources フォルダから読む
        internal static string ResourcePath(string path) => Path.Combine(AppContext.BaseDirectory, "Resources", path);
    }

    public enum Keys { Z, X, Left, Right, Up, Down, LeftShift }

    public enum KeyState { Free, Push, Hold, Release }

    public class Keyboard
    {
        HashSet<Keys> held = new HashSet<Keys>();
        HashSet<Keys> previous = new HashSet<Keys>();

        internal void Read(string line)
        {
            previous = held;
            held = new HashSet<Keys>();
            foreach (var name in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                if (Enum.TryParse(name, out Keys key)) { held.Add(key); }
            }
        }

        public KeyState GetKeyState(Keys key)
        {
            if (held.Contains(key)) { return previous.Contains(key) ? KeyState.Hold : KeyState.Push; }
            return previous.Contains(key) ? KeyState.Release : KeyState.Free;
        }
    }

    public class Graphics
    {
        readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

        /// <summary>
        /// PNG の大きさを読んだテクスチャ。同じパスには同じテクスチャを返し、ファイルがなければ null。
        /// </summary>
        public Texture2D CreateTexture2D(string path)
        {
            if (textures.TryGetValue(path, out var texture)) { return texture; }
            var file = Engine.ResourcePath(path);
            if (!File.Exists(file)) { return null; }
            // Only the PNG's width and height are read into the texture here, whereas Altseed
            // loads the image itself for drawing.
            using (var reader = new BinaryReader(File.OpenRead(file)))
            {
                // IHDR の幅と高さ (ビッグエンディアン) はファイルの 16 バイト目から
                reader.ReadBytes(16);
                var size = reader.ReadBytes(8);
                texture = new Texture2D(new Vector2DI(
                    size[0] << 24 | size[1] << 16 | size[2] << 8 | size[3],
                    size[4] << 24 | size[5] << 16 | size[6] << 8 | size[7]));
            }
            textures[path] = texture;
            return texture;
        }

        public Font CreateFont(string path) => File.Exists(Engine.ResourcePath(path)) ? new Font() : null;

        public Effect CreateEffect(string path) => File.Exists(Engine.ResourcePath(path)) ? new Effect() : null;
    }

    public class Texture2D
    {
        public Vector2DI Size { get; private set; }

        internal Texture2D(Vector2DI size)
        {
            Size = size;
        }
    }

    public enum WritingDirection { Horizontal }

    public class Font
    {
        // 一文字の大きさ
        const int GlyphWidth = 16;
        const int GlyphHeight = 32;

        /// <summary>
        /// Every character counts as a fixed 16 by 32 box in this stub; Altseed measures the text
        /// with the loaded font.
        /// </summary>
        public Vector2DI CalcTextureSize(string text, WritingDirection direction) => new Vector2DI(GlyphWidth * text.Length, GlyphHeight);
    }

    public class Effect
    {
    }

    public class SoundSource
    {
    }

    public class Sound
    {
        public SoundSource CreateSoundSource(string path, bool isDecompressed) => File.Exists(Engine.ResourcePath(path)) ? new SoundSource() : null;

        /// <summary>
        /// 音は鳴らさない。
        /// </summary>
        public void Play(SoundSource source)
        {
        }
    }
}
