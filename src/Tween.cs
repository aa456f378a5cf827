/*
 * Animates a UI object between a closed state (start values) and an open state (end values) for
 * each enabled channel: opacity, anchored position, scale, size delta, z angle and graphic color.
 * Open, Close and Toggle only set the target and fire the start events. Update then moves each
 * enabled channel toward its target every frame through the chosen easing method. A separate
 * counter times the end events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

[RequireComponent(typeof(CanvasGroup))]
public class Tween : MonoBehaviour
{
    public TweenValuesFloat opacityValues = new TweenValuesFloat();
    public TweenValuesVector2 scaleValues = new TweenValuesVector2();

    [Min(0)]
    public float animationSpeed = 4f;
    /// <summary>
    /// True sends the channels toward their end values, false toward their start values.
    /// </summary>
    bool on = false;
    public Easing.EasingMethod easing;
    public AnimationCurve customEasing;
    public bool opacity = false;
    public bool scale = false;
    public bool position = false;
    public TweenValuesVector2 positionValues;
    public bool angle = false;
    public TweenValuesFloat angleValues;
    public bool sizeDelta = false;
    public TweenValuesVector2 sizeDeltaValues;
    public bool graphic = false;
    public TweenValuesGraphic graphicValues;

    public UnityEvent onOpenStart;
    public UnityEvent onCloseStart;
    public UnityEvent onOpenEnd;
    public UnityEvent onCloseEnd;

    /// <summary>
    /// Progress from 0 to 1, used only to time the end events.
    /// </summary>
    float counter = 0f;
    /// <summary>
    /// Cleared by Open and Close so each end event fires once per call.
    /// </summary>
    bool invoked = false;

    public bool isOn
    {
        get
        {
            return on;
        }
    }

    public void Open()
    {
        on = true;
        onOpenStart.Invoke();
        invoked = false;
    }

    public void Close()
    {
        on = false;
        onCloseStart.Invoke();
        invoked = false;
    }

    public void Toggle()
    {
        if (on) Close();
        else Open();
    }

    //Has to be update and cannot be fixedupdate because fixedupdate is called independently of framerate, meaning something like 0.5f on t would only complete animation at 50%
    public void Update()
    {
        if (opacity)
        {
            // These switch at once; only alpha fades.
            GetComponent<CanvasGroup>().interactable = isOn;
            GetComponent<CanvasGroup>().blocksRaycasts = isOn;
            // Passing the current alpha as start means a reversal mid-animation continues from
            // wherever the value is.
            GetComponent<CanvasGroup>().alpha = Evaluate(GetComponent<CanvasGroup>().alpha, on ? opacityValues.end : opacityValues.start, animationSpeed * Time.deltaTime);
        }

        if (position)
        {
            GetComponent<RectTransform>().anchoredPosition = Evaluate(GetComponent<RectTransform>().anchoredPosition, on ? positionValues.end : positionValues.start, animationSpeed * Time.deltaTime);
        }

        if (scale)
        {
            transform.localScale = Evaluate((Vector2)transform.localScale, on ? scaleValues.end : scaleValues.start, animationSpeed * Time.deltaTime);
        }

        if (sizeDelta)
        {
            GetComponent<RectTransform>().sizeDelta = Evaluate(GetComponent<RectTransform>().sizeDelta, on ? sizeDeltaValues.end : sizeDeltaValues.start, animationSpeed * Time.deltaTime);
        }

        if (angle)
        {
            // Starts from the z angle in degrees and replaces x and y rotation with zero.
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Evaluate(transform.eulerAngles.z, on ? angleValues.end : angleValues.start, animationSpeed * Time.deltaTime)));
        }

        if (graphic)
        {
            graphicValues.target.color = Evaluate(graphicValues.target.color, on ? graphicValues.end : graphicValues.start, animationSpeed * Time.deltaTime);
        }

        // Mathf.Lerp clamps t to 0..1. At speed 4 and 60 fps t is about 0.067, so the counter
        // closes about 7 percent of its remaining gap per frame and only approaches the target,
        // hence the 0.95 and 0.05 thresholds.
        counter = Mathf.Lerp(counter, on ? 1f : 0f, animationSpeed * Time.deltaTime);
        if (on && counter > 0.95f && !invoked)
        {
            onOpenEnd.Invoke();
            invoked = true;
        }

        if (!on && counter < 0.05f && !invoked)
        {
            onCloseEnd.Invoke();
            invoked = true;
        }
    }

    public float Evaluate(float start, float end, float t)
    {
        return Easing.GetEasingFunction(easing)(start, end, t);
    }

    public Vector2 Evaluate(Vector2 start, Vector2 end, float t)
    {
        // Each axis is eased separately with the same t.
        return new Vector2(Easing.GetEasingFunction(easing)(start.x, end.x, t), Easing.GetEasingFunction(easing)(start.y, end.y, t));
    }

    public Color Evaluate(Color start, Color end, float t)
    {
        // Alpha is eased too.
        return new Color(Evaluate(start.r, end.r, t), Evaluate(start.g, end.g, t), Evaluate(start.b, end.b, t), Evaluate(start.a, end.a, t));
    }
}
