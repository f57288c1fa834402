// Stand-in for the analytics service: logs each call and each event with its parameters.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AnalyticsController : GenericSingletonMonoBehaviour<AnalyticsController>
{
    public void OnRunStarted(RunStartPoint startPoint)
    {
        Debug.Log("AnalyticsController.OnRunStarted(" + startPoint + ")");
    }

    public void ResumeRun()
    {
        Debug.Log("AnalyticsController.ResumeRun()");
    }

    public void PauseRun()
    {
        Debug.Log("AnalyticsController.PauseRun()");
    }

    public void OnRunAbandoned()
    {
        Debug.Log("AnalyticsController.OnRunAbandoned()");
    }

    public void TriggerEvent(EventName eventName, Dictionary<EventParameter, object> parameters)
    {
        string text = "AnalyticsController.TriggerEvent(" + eventName + ")";
        if (parameters != null && parameters.Count > 0)
        {
            text += " " + string.Join(", ", parameters.Select(pair => pair.Key + "=" + pair.Value));
        }
        Debug.Log(text);
    }
}
