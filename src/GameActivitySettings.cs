/*
 * Holds two separate lists of GameActivityTimeContainer, the regular and the extra activity times,
 * behind plain getters and setters. Both stay null until set, and the setters keep the caller's
 * list reference.
 */
using Colorful;
using DG.Tweening;
using PublicStruct;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


public class GameActivitySettings
{
    private List<GameActivityTimeContainer> activityTimes;
    private List<GameActivityTimeContainer> extraActivityTimes;
    public GameActivitySettings() { }

    public List<GameActivityTimeContainer> getActivityTimes()
    {
        return activityTimes;
    }

    public void setActivityTimes(List<GameActivityTimeContainer> activityTimes)
    {
        this.activityTimes = activityTimes;
    }

    public List<GameActivityTimeContainer> getExtraActivityTimes()
    {
        return extraActivityTimes;
    }

    public void setExtraActivityTimes(List<GameActivityTimeContainer> extraActivityTimes)
    {
        this.extraActivityTimes = extraActivityTimes;
    }
}
