using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers shared by the views.
/// </summary>
public static class Extensions {

    public static T CastToType<T>(this object data) {
        return (T)data;
    }

    /// <summary>
    /// Replaces the button's listeners with the one action.
    /// </summary>
    public static void SetAction(this Button button, UnityAction action) {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }

    public static List<TResult> Map<T, TResult>(this IEnumerable<T> items, Func<T, TResult> map) {
        return items.Select(map).ToList();
    }

    /// <summary>
    /// Runs the action by a coroutine at the end of the current frame.
    /// </summary>
    public static void OnEndOfFrame(this MonoBehaviour behaviour, UnityAction action) {
        behaviour.StartCoroutine(EndOfFrame(action));
    }

    /// <summary>
    /// Wraps the text in a rich-text colour tag.
    /// </summary>
    public static string Color(this string text, string color) {
        return "<color=" + color + ">" + text + "</color>";
    }

    public static void PauseRendering(this Camera camera) {
        camera.enabled = false;
    }

    public static void ResumeRendering(this Camera camera) {
        camera.enabled = true;
    }

    private static IEnumerator EndOfFrame(UnityAction action) {
        yield return new WaitForEndOfFrame();
        action();
    }
}
