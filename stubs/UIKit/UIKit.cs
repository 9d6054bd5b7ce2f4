// Replacement for the third-party UI kit's UIPanel, SpriteText, UIButton, UIScrollList and
// UIStateToggleBtn, which no registry serves: components that do the work the game's scripts rely
// on, with only the members that the scripts, the example and the tests use. See README.md.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    Vector3 from, to;
    const float transitionTime = 0.5f;
    float elapsed = transitionTime;
    // Where the panel shows when it is in and where it is hidden; the host sets both, and the panel
    // starts wherever the scene put it.
    public Vector3 shownPosition, hiddenPosition;
    public string lastTransition { get; private set; }
    public bool isIn => lastTransition != null && lastTransition.StartsWith("Bring In");

    // "Bring In Forward" and "Bring In Back" end where it shows, "Dismiss Back" where it is hidden;
    // "Dismiss Forward" carries it on past where it shows, as far again on the other side.
    public void StartTransition(string transition)
    {
        lastTransition = transition;
        from = transform.position;
        to = isIn ? shownPosition : transition == "Dismiss Back" ? hiddenPosition : 2 * shownPosition - hiddenPosition;
        elapsed = 0;
    }

    // Moves in real time, so a panel still moves while the game stands still, and slows as it arrives.
    public virtual void Update()
    {
        if (elapsed >= transitionTime) return;
        elapsed += Time.unscaledDeltaTime;
        float t = Mathf.Clamp(elapsed / transitionTime, 0, 1);
        float eased = 1 - (1 - t) * (1 - t) * (1 - t);
        transform.position = t >= 1 ? to : from + (to - from) * eased;
    }
}

public class SpriteText : MonoBehaviour
{
    public string Text { get; set; } = "";
    public Color color { get; private set; } = Color.white;
    public void SetColor(Color c) => color = c;
}

public class UIButton : MonoBehaviour
{
    public enum CONTROL_STATE { NORMAL, DISABLED }

    public Vector3 offset { get; private set; }
    public CONTROL_STATE controlState { get; private set; }
    public void SetOffset(Vector3 o) => offset = o;
    public void SetControlState(CONTROL_STATE s) => controlState = s;
}

public class UIScrollList : MonoBehaviour
{
    // Set by the user's scrolling: 0 at the start of the list, 1 at its end.
    public float ScrollPosition { get; set; }
}

public class UIStateToggleBtn : MonoBehaviour
{
    public string StateName { get; private set; } = "on";
    public void SetToggleState(string stateName) => StateName = stateName;

    // The user's tap flips the state; the host then sends the button's message.
    public void Tap() => StateName = StateName == "on" ? "off" : "on";
}
