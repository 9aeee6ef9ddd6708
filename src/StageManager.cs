/*
 * A singleton created on first access. Callers queue a change with changeStage, and the game
 * loop's update applies it. Stages are built once by reflection from the type's StringValue and
 * then cached, so returning to a type reuses its suspended instance. Preload names passed to
 * changeStage and those the stage adds are all requested from ResourceCenter before the stage's
 * init.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps one stage per StageType (built from the type's StringValue) and switches between them
/// at the next frame boundary: update suspends the old stage, makes the new one current, then
/// calls its init with the change parameter.
/// </summary>
public class StageManager
{
    static StageManager m_instance;

    public E_Country language;
    public StageType startStageType;
    public bool TouchScreenEnter;

    Dictionary<StageType, BasicStage> m_Stages = new Dictionary<StageType, BasicStage>();
    BasicStage m_NowStage;
    StageType m_NowType;
    StageType m_PreviousType;

    bool m_Changing;
    StageType m_NextType;
    ChangeStageParamater m_NextParam;
    string[] m_PreloadRes;

    public static StageManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new StageManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Forgets cached stages and any pending change without suspending the current stage; m_NowType
    /// and m_PreviousType keep their values.
    /// </summary>
    public void init()
    {
        m_Stages.Clear();
        m_NowStage = null;
        m_Changing = false;
    }

    /// <summary>
    /// Takes effect at the next update. While a change is pending, only a forced one replaces it.
    /// </summary>
    public void changeStage(StageType type, ChangeStageParamater param = null, bool force = false, string[] preloadRes = null)
    {
        if (m_Changing && !force)
        {
            return;
        }
        m_Changing = true;
        m_NextType = type;
        m_NextParam = param;
        m_PreloadRes = preloadRes;
    }

    public bool isChangingStage()
    {
        return m_Changing;
    }

    public BasicStage getStageByType(StageType type)
    {
        BasicStage stage;
        m_Stages.TryGetValue(type, out stage);
        return stage;
    }

    public BasicStage getNowStage()
    {
        return m_NowStage;
    }

    public StageType getNowStageType()
    {
        return m_NowType;
    }

    public StageType getPreviousStageType()
    {
        return m_PreviousType;
    }

    public string GetLanguagePostString()
    {
        // A language whose StringValue is "en" gives "_en".
        return "_" + language.GetStringValue();
    }

    public void update(float deltaTime)
    {
        if (m_Changing)
        {
            // Applied before the stage update, so a new stage gets its first update in the same
            // call as its init, with this deltaTime.
            doChangeStage();
        }
        if (m_NowStage != null)
        {
            m_NowStage.update(deltaTime);
        }
    }

    public void draw()
    {
        if (m_NowStage != null)
        {
            m_NowStage.draw();
        }
    }

    void doChangeStage()
    {
        StageType type = m_NextType;
        ChangeStageParamater param = m_NextParam;
        BasicStage stage = getStageByType(type);
        if (stage == null)
        {
            // Type.GetType returns null for a name it cannot resolve, and CreateInstance then
            // throws; the named type needs a public parameterless constructor.
            stage = (BasicStage)Activator.CreateInstance(Type.GetType(type.GetStringValue()));
            m_Stages.Add(type, stage);
        }
        if (m_NowStage != null)
        {
            m_NowStage.suspend();
            // Updated only when a stage was already current, so the first change leaves
            // m_PreviousType at the enum's default.
            m_PreviousType = m_NowType;
        }
        // Copies the names so that getPreloadResources can add to the list without changing the
        // caller's array.
        List<string> resources = new List<string>(m_PreloadRes ?? new string[0]);
        stage.getPreloadResources(resources);
        foreach (string name in resources)
        {
            ResourceCenter.instance.getResource(name);
        }
        m_NowStage = stage;
        m_NowType = type;
        // Cleared before init so that init can queue another change, which the next update
        // applies.
        m_Changing = false;
        stage.init(param);
    }
}
