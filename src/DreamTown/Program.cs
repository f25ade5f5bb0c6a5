/*
 * Starts the engine at the window size and opens the title scene. It then runs one update per
 * DoEvents pass until DoEvents returns false.
 */
using asd;
using DreamTown.Title;

namespace DreamTown
{
    static class Program
    {
        static void Main()
        {
            Engine.Initialize("DreamTown", Def.WindowWidth, Def.WindowHeight);
            Engine.ChangeScene(new TitleScene());

            while (Engine.DoEvents())
            {
                Engine.Update();
            }

            Engine.Terminate();
        }
    }
}
