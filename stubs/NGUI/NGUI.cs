// Stand-in for the NGUI widgets the menus use: their values and events; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public float alpha = 1;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
}

public class UIButton : MonoBehaviour {
}

public class EventDelegate {
	public delegate void Callback();

	public Callback callback;

	public static void Add(List<EventDelegate> list, Callback callback) {
		EventDelegate eventDelegate = new EventDelegate();
		eventDelegate.callback = callback;
		list.Add(eventDelegate);
	}
}

public class UIProgressBar : MonoBehaviour {
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	private float barValue = 1;

	public float value {
		get { return barValue; }
		set {
			value = Math.Clamp(value, 0, 1);
			if(value == barValue) return;

			barValue = value;
			UIProgressBar previous = current;
			current = this;
			foreach(EventDelegate eventDelegate in onChange.ToArray()) eventDelegate.callback();
			current = previous;
		}
	}

	public void ForceUpdate() {
		// redraws the bar in NGUI; nothing is drawn here
	}
}

public class UISlider : UIProgressBar {
}

public class UIToggle : MonoBehaviour {
	/// <summary>
	/// A plain field here, so changing it runs no handlers, unlike NGUI's UIToggle, whose value
	/// property runs its onChange list.
	/// </summary>
	public bool value;

	void OnClick() {
		value = !value;
	}
}

public static class NGUITools {
	public static void SetActiveSelf(GameObject go, bool state) {
		go.SetActive(state);
	}
}

public class TweenAlpha : MonoBehaviour {
	public float delay;
	public float value = 1;

	private float from, to, duration, elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if(tween == null) tween = go.AddComponent<TweenAlpha>();

		tween.from = tween.value;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0;
		if(duration == 0) tween.setAlpha(alpha);
		return tween;
	}

	void Update() {
		elapsed += Time.deltaTime;
		setAlpha(duration > 0 ? from + (to - from) * Math.Clamp((elapsed - delay) / duration, 0, 1) : to);
	}

	private void setAlpha(float alpha) {
		value = alpha;
		UIWidget widget = GetComponent<UIWidget>();
		if(widget != null) widget.alpha = alpha;
	}
}
