using System.Collections.Generic;

/// <summary>
/// One stage of the game (login, create player, pre-download, main). StageManager keeps one per
/// StageType and calls suspend on the stage it leaves and init on the stage it enters.
/// </summary>
public abstract class BasicStage
{
    public abstract void init(ChangeStageParamater param);

    public abstract void suspend();

    public abstract void resume();

    public abstract void update(float deltaTime);

    public abstract void draw();

    public abstract bool HandleEvent(GameEventArgs evt);

    public virtual void goNextStage()
    {
    }

    /// <summary>
    /// Resources loaded before init, on top of those changeStage names.
    /// </summary>
    public virtual void getPreloadResources(List<string> resourceList)
    {
    }

    public virtual void onApplicationQuit()
    {
    }
}
