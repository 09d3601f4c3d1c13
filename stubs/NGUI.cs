// Stand-in for the NGUI UI library: the tween, widgets, event trigger and event delegates the scripts use.
using System.Collections.Generic;
using UnityEngine;

// Plays from 0 to 1 over its duration, or back.
public class UITweener : MonoBehaviour
{
    public float duration = 1;
    internal float tweenFactor;
    int direction;

    public void PlayForward() => direction = 1;
    public void PlayReverse() => direction = -1;

    void Update() => tweenFactor = System.Math.Clamp(tweenFactor + direction * Time.deltaTime / duration, 0, 1);
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha { get => color.a; set => color.a = value; }
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget
{
    public string text;
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback callback;

    EventDelegate(Callback callback) => this.callback = callback;

    public static void Add(List<EventDelegate> list, Callback callback) => list.Add(new EventDelegate(callback));

    internal void Execute() => callback();
}

// NGUI's input sends it OnPress.
public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onPress = new List<EventDelegate>();

    void OnPress(bool pressed)
    {
        if (pressed) onPress.ForEach(d => d.Execute());
    }
}
