/*
 * Idle state for the highway state machine: a lazily created singleton whose handlers do nothing,
 * except that it accepts back presses.
 */
using UnityEngine;

public class H_GameStateInit : State<H_GameStateController>
{
    private H_GameStateInit() { }
    
    static H_GameStateInit instance;

    public static H_GameStateInit getInstance()
    {
        if (instance == null)
        {

            instance = new H_GameStateInit();

        }
        return instance;
    }

    public override void enter(H_GameStateController owner)
    {
    }

    public override void onMessage(H_GameStateController owner, Telegram telegram)
    {
    }

    public override void onButtonDown(H_GameStateController owner, MyButton bt)
    {
    }

    public override void onButtonUp(H_GameStateController owner, MyButton bt)
    {
    }

    public override void onButtonClick(H_GameStateController owner, MyButton bt)
    {
    }

    /// <summary>
    /// Returning true lets H_GameStateController.Update go back to the previous UI when Escape is
    /// pressed while this state is active.
    /// </summary>
    public override bool onBackPress(H_GameStateController owner)
    {
        return true;
    }

    public override void update(H_GameStateController owner, float deltaTime)
    {
    }
}
