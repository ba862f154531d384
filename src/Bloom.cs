/*
 * A scene that, when loaded, sets the system screen background to black and prepares a one-second
 * timer that stops once it reaches its limit. The timer starts on the first update while the scene
 * is active.
 */
using System;
using Microsoft.Xna.Framework;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Services;

public class Bloom : Scene
{
    GameScene Game_Scene;

    public BloomPostprocess.BloomComponent BloomCom;

    public Timer Bloom_Timer;

    bool Init = true;

    public Bloom(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    { }

    public override void Load()
    {
        Game_Scene = (GameScene)Scene_Manager.Find_Scene("GameScene");
        SystemScreen.BG_Color.r = 0;
        SystemScreen.BG_Color.g = 0;
        SystemScreen.BG_Color.b = 0;

        Bloom_Timer = new Timer(Time_Manager);
        Bloom_Timer.Set_Limit(TimeSpan.FromSeconds(1));
        Bloom_Timer.OnLimitReach = LimitAction.Stop_Time;
    }

    public override void Update()
    {
        if (IsActive)
        {
            base.Update();

            // Init is cleared after the first active frame, so Play is called only once and later
            // frames leave the timer alone.
            if (Init)
            {
                Bloom_Timer.Play();
                Init = false;
            }
        }
    }
}
