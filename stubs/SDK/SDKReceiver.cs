// Stand-in for the native SDK bridge's object in the scene (the device's SDKs are not here): the
// native side's calls to the game (UnitySendMessage) reach it and run on the main thread in the
// next frame, or after a wait.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SDKReceiver : MonoBehaviour
{
    private static SDKReceiver s_Instance;

    private readonly List<Action> m_Calls = new List<Action>();

    /// <summary>
    /// Runs the call in the next frame.
    /// </summary>
    public static void Post(Action call)
    {
        if (s_Instance == null)
        {
            s_Instance = new GameObject("SDKController").AddComponent<SDKReceiver>();
        }

        s_Instance.m_Calls.Add(call);
    }

    /// <summary>
    /// Runs the call after that many seconds of game time.
    /// </summary>
    public static void Post(Action call, float seconds)
    {
        Post(() => s_Instance.StartCoroutine(After(seconds, call)));
    }

    private static IEnumerator After(float seconds, Action call)
    {
        yield return new WaitForSeconds(seconds);
        call();
    }

    private void Update()
    {
        Action[] calls = m_Calls.ToArray();
        m_Calls.Clear();
        foreach (Action call in calls)
        {
            call();
        }
    }
}
